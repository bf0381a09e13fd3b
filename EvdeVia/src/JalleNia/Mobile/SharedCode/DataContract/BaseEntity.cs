/*
 * Base for stored entities: an integer Id marked as the SQLite primary key.
 */
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class BaseEntity : IEntity
    {
        [PrimaryKey]
        public virtual int Id { get; set; }
    }
}

/*
 * A list entity with only an id and a display name.
 */
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters.Data
{
    public class ListHeader : IEntity
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Base contract for stored and transferred entities: a settable int Id.
 */
using System.Runtime.Serialization;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface IEntity
    {
        int Id { get; set; }
    }
}

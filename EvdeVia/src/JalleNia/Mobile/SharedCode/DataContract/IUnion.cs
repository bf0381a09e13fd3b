/*
 * Tagged value: an int Discriminator together with an object Data that a caller must cast to use.
 */
using System.Runtime.Serialization;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface IUnion
    {
        int Discriminator { get; }

        object Data { get; }
    }
}

/*
 * Wraps a discriminated item for the board index, passes Id and Discriminator through to it, and
 * exposes it as untyped Data through IUnion.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class BoardIndexItem<T> : IEntity, IUnion where T : IHasTypeDiscriminator
    {
        public T Data { get; set; }

        public BoardIndexItem(T data)
        {
            Data = data;
        }

        object IUnion.Data { get { return Data; } }

        public int Id
        {
            get { return Data.Id; }
            // Setting Id writes the new value to the wrapped item.
            set
            {
                T data = Data;
                data.Id = value;
            }
        }

        public int Discriminator
        {
            get { return (int)Data.Discriminator; }
        }
    }
}

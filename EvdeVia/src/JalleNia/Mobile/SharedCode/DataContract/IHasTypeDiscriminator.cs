/*
 * Entity that reports its kind through a read-only TypeDiscriminator value.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface IHasTypeDiscriminator : IEntity
    {
        TypeDiscriminator Discriminator { get; }

    }
}

/*
 * An entity whose followed state can be read and set.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface IFollowable : IEntity
    {

        bool IsFollowing { get; set; }
    }
}

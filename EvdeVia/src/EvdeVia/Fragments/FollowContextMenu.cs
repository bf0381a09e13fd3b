/*
 * Lists the actions a follow context menu offers: follow, unfollow and edit.
 */
namespace EvdeVia.Fragments
{
    public enum FollowContextMenu
    {
        Follow,
        UnFollow,
        Edit
    }
}

/*
 * Menu item ids for action bar entries. Every value is set explicitly, so reordering the members
 * leaves the ids unchanged, and Copy (32) and Move (33) fall between AddTopic (30) and
 * Notifications (35).
 */
namespace EvdeVia
{
    public enum NorrimexActionMenuItemId
    {
        Search = 10,
        Refresh = 20,
        AddTopic = 30,
        Copy = 32,
        Move = 33,
        Notifications = 35,
        Edit = 40,
        Delete = 50,
        MarkAllAsRead = 60,
        Send = 70,
        Compose = 80,
        Report = 90,
        StartConversation = 100,
        Follow = 110,
        Unfollow = 120,
        FindUserContent = 140,
        AddAttachment = 150,
        Cancel = 160,
        Save = 170,
    }
}

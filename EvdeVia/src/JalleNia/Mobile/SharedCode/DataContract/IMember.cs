/*
 * Full member record built on IMemberHeader, which supplies Id, Name and photo. It adds settable
 * profile text, moderation and display flags, message counts, notification settings and group
 * data. All dates and counts are plain ints.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface IMember : IMemberHeader
    {
        string Title { get; set; }

        string SecondaryGroups { get; set; }

        int JoinDate { get; set; } 

        int TotalPosts { get; set; }

        int LastPostDate { get; set; }

        int LastVisitDate { get; set; }

        int LastActivityDate { get; set; }

        int TotalProfileViews { get; set; }

        bool DaylightSavingsOn { get; set; } // a.k.a. DST

        int WarningLevel { get; set; }

        int LastWarningDate { get; set; }

        bool IsRestricted { get; set; }

        bool RequiresModeration { get; set; }

        bool IsBanned { get; set; }

        bool ShowSignatures { get; set; }

        bool ShowImages { get; set; }

        /// <summary>
        /// The birthday is split across three int fields, so a partial date can be held by leaving
        /// a field at its default value.
        /// </summary>
        int BdayMonth { get; set; }

        int BdayDay { get; set; }

        int BdayYear { get; set; }

        NotificationInfo Notifications { get; set; }

        int NewMessages { get; set; }

        int TotalMessages { get; set; }

        string Signature { get; set; }

        string Email { get; set; }

        string IpAddress { get; set; }

        int GroupId { get; set; }

        string GroupName { get; set; }

        string FormattedName { get; set; }
    }
}

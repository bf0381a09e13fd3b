/*
 * Complete member record layered on MemberInfo and MemberHeader. Dates are integers. Notifications
 * is a service-side object excluded from SQLite, while NewMessages and TotalMessages are ordinary
 * stored columns.
 */
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Member: MemberInfo, IMember
    {
        public string Title { get; set; }
        public string SecondaryGroups { get; set; }
        public int TotalPosts { get; set; }
        public int LastPostDate { get; set; }
        public int LastVisitDate { get; set; }
        public int LastActivityDate { get; set; }
        public int TotalProfileViews { get; set; }
        public int TimeOffset { get; set; }
        public bool DaylightSavingsOn { get; set; }
        public int WarningLevel { get; set; }
        public int LastWarningDate { get; set; }
        public bool IsRestricted { get; set; }
        public bool RequiresModeration { get; set; }
        public bool IsBanned { get; set; }
        public bool ShowSignatures { get; set; }
        public bool ShowImages { get; set; }
        public int BdayMonth { get; set; }
        public int BdayDay { get; set; }
        public int BdayYear { get; set; }

        #region Service object

        [Ignore]
        public NotificationInfo Notifications { get; set; }
        #endregion

        #region Cached members

        /// <summary>
        /// Unlike Notifications, these counts are stored columns.
        /// </summary>
        public int NewMessages { get; set; }
        public int TotalMessages { get; set; }

        #endregion
    }
}

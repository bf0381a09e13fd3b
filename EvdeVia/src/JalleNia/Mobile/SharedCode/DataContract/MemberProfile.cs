/*
 * Profile screen data: the member, presence, last status and tabs. Id mirrors Member.Id and falls
 * back to -1 when Member is null. Assigning Id does nothing.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class MemberProfile: IEntity
	{
		public MemberInfo Member { get; set; }

		public bool IsOnline { get; set; }
		public Status LastStatus { get; set; }

		public List<TabInfo> ProfileTabs { get; set; }
		public string DefaultTabKey { get; set; }



        #region IEntity

        public int Id
        {
            get { return Member != null ? Member.Id : -1; }
            set { }
        }
        #endregion
    }
}

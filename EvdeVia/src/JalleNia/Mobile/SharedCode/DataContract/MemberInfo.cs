/*
 * Adds account details to MemberHeader while mapping to the same Member table name.
 */
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    [Table("Member")]
    public class MemberInfo : MemberHeader
	{
		public string Email { get; set; }
		public string IpAddress { get; set; }
		public int GroupId { get; set; }
		public string GroupName { get; set; }
		public int JoinDate { get; set; }
		public string Signature { get; set; }
		public string FormattedName { get; set; }
	}
}

/*
 * Member status post: its text, integer date, comment count and author.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class Status: BaseEntity
	{
		public string Content { get; set; }
		public int Date { get; set; }
		public int TotalComments { get; set; }
		public MemberHeader Author { get; set; }
	}
}

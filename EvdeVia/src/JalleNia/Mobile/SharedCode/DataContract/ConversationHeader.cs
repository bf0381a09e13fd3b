/*
 * Conversation summary row stored in the Conversation table. Preview, Starter and To are
 * Ignore-marked, so only the scalar fields persist. StartDate is an integer date.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    [SQLite.Table("Conversation")]
	public class ConversationHeader : BaseEntity, ICheckable
	{
        public string Subject { get; set; }
		public int StartDate { get; set; }
		[SQLite.Ignore]
		public MemberHeader To { get; set; }
		[SQLite.Ignore]
		public MemberHeader Starter { get; set; }
        [SQLite.Ignore]
		public ConversationMessage Preview { get; set; }
		public bool IsRead { get; set; }
		public int TotalReplies { get; set; }
		public bool CanReply { get; set; }
		public bool Notifications { get; set; }
        public bool IsChecked { get; set; }
	}
}

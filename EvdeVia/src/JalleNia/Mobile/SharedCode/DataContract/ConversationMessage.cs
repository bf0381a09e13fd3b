/*
 * One message in a conversation. ContentAuthor and ContentDate expose Author and Date under the
 * names IHasContentWithAttachments uses, and Content already matches by name. Attachments are not
 * stored in SQLite.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class ConversationMessage: BaseEntity, IHasContentWithAttachments
	{
		public MemberHeader Author { get; set; }
		public int Date { get; set; }
		public string Content { get; set; }
		public bool CanDelete { get; set; }
		[SQLite.Ignore]
		public List<Attachment> Attachments { get; set; }

        public IMemberHeader ContentAuthor
        {
            get { return Author; }
        }
        public int ContentDate
        {
            get { return Date; }
        }
    }
}

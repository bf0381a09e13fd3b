/*
 * Message folder whose Id is derived from the hash of its Key, with the Id setter discarding any
 * value.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class Folder: BaseEntity
	{
        public const string New = "new";
        public const string MyConversations = "myconvo";
        public const string Drafts = "drafts";
        public const string CreateNew = "CreateNew";

		public override int Id
		{
			// Key must be set before Id is read, or this throws.
			get { return Key.GetHashCode(); }
			set { }
		}
		public string Key { get; set; }
		public string Name { get; set; }
        public int TotalConversations { get; set; }
        public int TotalUnread { get; set; }

        public bool IsSystem
        {
            get
            {
                // The match is ordinal and case-sensitive against the four built-in keys, so
                // "createnew" is not a system folder. A null Key gives false.
                return Folder.New.Equals(Key) || Folder.MyConversations.Equals(Key) || Folder.Drafts.Equals(Key) || Folder.CreateNew.Equals(Key);
            }
        }
	}
}

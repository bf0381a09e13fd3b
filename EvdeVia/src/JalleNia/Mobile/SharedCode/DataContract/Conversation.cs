/*
 * A conversation together with its other participants and messages, both kept out of SQLite
 * storage by Ignore.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class Conversation : ConversationHeader
	{
		[SQLite.Ignore]
		public List<MemberHeader> OtherParticipants { get; set; }
		[SQLite.Ignore]
		public List<ConversationMessage> Messages { get; set; }
	}
}

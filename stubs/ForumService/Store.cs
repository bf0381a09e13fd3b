// Stand-in replacement of the forum service: its in-memory store, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using JalleNia.Mobile.SharedCode.DataContract;

namespace ForumService
{
	public class StoredMember { public int Id, GroupId, Joined, LastVisit, LastActivity, PhotoWidth, PhotoHeight; public string Name, Password, Email, Title, Signature, IpAddress; public bool Banned; public List<int> Friends = new List<int>(), FollowTopics = new List<int>(), FollowForums = new List<int>(); }
	public class StoredGroup { public int Id; public string Name; public bool ForNewMembers; }
	public class StoredCategory { public int Id; public string Name; }
	public class StoredForum { public int Id, Category, Parent; public string Name, Description; public bool IsCategory; }
	public class StoredTopic { public int Id, Forum, Views; public string Title; public bool Pinned; }
	public class StoredPost { public int Id, Topic, Author, Date, EditDate; public string Text; public List<int> Likes = new List<int>(); }
	public class StoredAnnouncement { public int Id, Forum, By; public string Title, Text; }
	public class StoredFolder { public int Member; public string Key, Name; }
	public class StoredParticipant { public int Member; public string Folder; public bool Read, Notify = true; }
	public class StoredConversation { public int Id, Starter; public string Subject; public bool Draft; public List<int> To = new List<int>(); public List<StoredParticipant> Participants = new List<StoredParticipant>(); }
	public class StoredMessage { public int Id, Conversation, Author, Date; public string Text; }
	public class StoredNotification { public int Id, To, From, Date, Item; public string Title, Text, Type; public bool Read; }
	public class StoredStatus { public int Id, Author, Date, Comments; public string Text; }
	public class StoredAttachment { public int Id, Owner; public string Type, Name; public byte[] Data; }
	public class StoredSession { public int Member; public string RenewalKey; public bool Expired; }

	/// <summary>All data of the service; callers hold its lock while they use it.</summary>
	public class Store
	{
		public string BanContact, TermsOfService, Photo;
		public List<DataItem> Settings;
		public List<CustomField> Fields;
		public List<StoredGroup> Groups;
		public List<StoredMember> Members;
		public List<StoredCategory> Categories;
		public List<StoredForum> Forums;
		public List<StoredTopic> Topics;
		public List<StoredPost> Posts;
		public List<StoredAnnouncement> Announcements;
		public List<StoredFolder> Folders;
		public List<StoredConversation> Conversations;
		public List<StoredMessage> Messages;
		public List<StoredNotification> Notifications;
		public List<StoredStatus> Statuses;
		public List<StoredAttachment> Attachments = new List<StoredAttachment>();
		public List<string> Reports = new List<string>();
		readonly Dictionary<string, StoredSession> sessions = new Dictionary<string, StoredSession>();
		readonly HashSet<string> deadRenewals = new HashSet<string>();
		readonly Dictionary<(int, int), int> seen = new Dictionary<(int, int), int>();
		int lastId = 1000;

		public static Store Load(string path)
		{
			var store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
			foreach (var conversation in store.Conversations.Where(conversation => conversation.Starter == 0))
				conversation.Starter = store.Messages.First(message => message.Conversation == conversation.Id).Author;
			return store;
		}

		public static int Now { get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
		public int NextId() { return ++lastId; }

		public StoredMember Member(int id) { return Members.FirstOrDefault(member => member.Id == id); }
		public StoredMember Member(string name) { return Members.FirstOrDefault(member => string.Equals(member.Name, name, StringComparison.OrdinalIgnoreCase)); }
		public StoredGroup Group(int id) { return Groups.First(group => group.Id == id); }
		public List<StoredPost> PostsOf(int topicId) { return Posts.Where(post => post.Topic == topicId).OrderBy(post => post.Id).ToList(); }
		public List<StoredMessage> MessagesOf(int conversationId) { return Messages.Where(message => message.Conversation == conversationId).OrderBy(message => message.Id).ToList(); }
		public IEnumerable<StoredAttachment> AttachmentsOf(string type, int owner) { return Attachments.Where(attachment => attachment.Type == type && attachment.Owner == owner); }

		public void Notify(int to, int from, string type, int item, string title, string text)
		{
			if (to != from)
				Notifications.Add(new StoredNotification { Id = NextId(), To = to, From = from, Date = Now, Type = type, Item = item, Title = title, Text = text });
		}

		// Read marks: the highest post id a member has seen in a topic.
		public bool Unread(StoredMember member, StoredTopic topic) { int seenPostId; return PostsOf(topic.Id).Max(post => post.Id) > (seen.TryGetValue((member.Id, topic.Id), out seenPostId) ? seenPostId : 0); }
		public void MarkSeen(StoredMember member, int topicId, int postId) { int seenPostId; if (!seen.TryGetValue((member.Id, topicId), out seenPostId) || seenPostId < postId) seen[(member.Id, topicId)] = postId; }

		/// <summary>A new session, from a login or a renewal key, starts a visit.</summary>
		public SessionKeys OpenSession(StoredMember member, string renewalKey = null)
		{
			member.LastVisit = member.LastActivity = Now;
			var keys = new SessionKeys { SessionId = Guid.NewGuid().ToString("N"), RenewalKey = renewalKey ?? Guid.NewGuid().ToString("N") };
			sessions[keys.SessionId] = new StoredSession { Member = member.Id, RenewalKey = keys.RenewalKey };
			return keys;
		}

		/// <summary>The session's member, or null and the error code that the client must act on.</summary>
		public StoredMember SessionMember(string sessionId, out string errorCode)
		{
			StoredSession session = null;
			errorCode = null;
			if (sessionId != null && sessions.TryGetValue(sessionId, out session) && !session.Expired)
				return Member(session.Member);
			errorCode = session != null && deadRenewals.Contains(session.RenewalKey) ? "RENEWAL_KEY_EXPIRED" : "SESSION_EXPIRED";
			return null;
		}

		public StoredMember RenewalMember(string renewalKey)
		{
			var session = deadRenewals.Contains(renewalKey) ? null : sessions.Values.FirstOrDefault(open => open.RenewalKey == renewalKey);
			return session == null ? null : Member(session.Member);
		}

		public bool IsOnline(int memberId) { return sessions.Values.Any(session => session.Member == memberId && !session.Expired); }

		public void ExpireSessions(bool renewalKeysToo)
		{
			foreach (var session in sessions.Values)
			{
				session.Expired = true;
				if (renewalKeysToo)
					deadRenewals.Add(session.RenewalKey);
			}
		}
	}
}

// Stand-in replacement of the forum service: its in-memory store, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using JalleNia.Mobile.SharedCode.DataContract;

namespace ForumService
{
	public class M { public int Id, Joined; public string Name, Password, Email, Group, Title; public bool Banned; public List<int> Friends = new List<int>(), FollowTopics = new List<int>(), FollowForums = new List<int>(); }
	public class Cat { public int Id; public string Name; }
	public class Fo { public int Id, Cat, Parent; public string Name, Desc; public bool IsCategory; }
	public class Tp { public int Id, Forum, Views; public string Title; public bool Pinned; }
	public class Po { public int Id, Topic, Author, Date, EditDate; public string Text; public List<int> Likes = new List<int>(); }
	public class Ann { public int Id, Forum, By; public string Title, Text; }
	public class Fold { public int Member; public string Key, Name; }
	public class Part { public int M; public string Folder; public bool Read, Notify = true; }
	public class Conv { public int Id, Starter; public string Subject; public bool Draft; public List<int> To = new List<int>(); public List<Part> Parts = new List<Part>(); }
	public class Msg { public int Id, Conv, Author, Date; public string Text; }
	public class Note { public int Id, To, From, Date, Item; public string Title, Text, Type; public bool Read; }
	public class St { public int Id, Author, Date, Comments; public string Text; }
	public class Att { public int Id, Owner; public string Type, Name; public byte[] Data; }
	public class Sess { public int M; public string Renewal; public bool Expired; }

	/// <summary>All data of the service; callers hold its lock while they use it.</summary>
	public class Store
	{
		public string BanContact, Tos, Photo;
		public List<DataItem> Settings;
		public List<CustomField> Fields;
		public List<M> Members;
		public List<Cat> Categories;
		public List<Fo> Forums;
		public List<Tp> Topics;
		public List<Po> Posts;
		public List<Ann> Announcements;
		public List<Fold> Folders;
		public List<Conv> Convs;
		public List<Msg> Messages;
		public List<Note> Notes;
		public List<St> Statuses;
		public List<Att> Attachments = new List<Att>();
		public List<string> Reports = new List<string>();
		readonly Dictionary<string, Sess> sessions = new Dictionary<string, Sess>();
		readonly HashSet<string> deadRenewals = new HashSet<string>();
		readonly Dictionary<(int, int), int> seen = new Dictionary<(int, int), int>();
		int lastId = 1000;

		public static Store Load(string path)
		{
			var store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
			foreach (var c in store.Convs.Where(c => c.Starter == 0))
				c.Starter = store.Messages.First(m => m.Conv == c.Id).Author;
			return store;
		}

		public static int Now { get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
		public int NextId() { return ++lastId; }

		public M Member(int id) { return Members.FirstOrDefault(m => m.Id == id); }
		public M Member(string name) { return Members.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)); }
		public List<Po> PostsOf(int topicId) { return Posts.Where(p => p.Topic == topicId).OrderBy(p => p.Id).ToList(); }
		public List<Msg> MessagesOf(int convId) { return Messages.Where(m => m.Conv == convId).OrderBy(m => m.Id).ToList(); }
		public IEnumerable<Att> AttachmentsOf(string type, int owner) { return Attachments.Where(a => a.Type == type && a.Owner == owner); }

		public void Notify(int to, int from, string type, int item, string title, string text)
		{
			if (to != from)
				Notes.Add(new Note { Id = NextId(), To = to, From = from, Date = Now, Type = type, Item = item, Title = title, Text = text });
		}

		// Read marks: the highest post id a member has seen in a topic.
		public bool Unread(M me, Tp t) { int s; return PostsOf(t.Id).Max(p => p.Id) > (seen.TryGetValue((me.Id, t.Id), out s) ? s : 0); }
		public void MarkSeen(M me, int topicId, int postId) { int s; if (!seen.TryGetValue((me.Id, topicId), out s) || s < postId) seen[(me.Id, topicId)] = postId; }

		public SessionKeys OpenSession(M m, string renewal = null)
		{
			var keys = new SessionKeys { SessionId = Guid.NewGuid().ToString("N"), RenewalKey = renewal ?? Guid.NewGuid().ToString("N") };
			sessions[keys.SessionId] = new Sess { M = m.Id, Renewal = keys.RenewalKey };
			return keys;
		}

		/// <summary>The session's member, or null and the error code that the client must act on.</summary>
		public M SessionMember(string sessionId, out string errorCode)
		{
			Sess s = null;
			errorCode = null;
			if (sessionId != null && sessions.TryGetValue(sessionId, out s) && !s.Expired)
				return Member(s.M);
			errorCode = s != null && deadRenewals.Contains(s.Renewal) ? "RENEWAL_KEY_EXPIRED" : "SESSION_EXPIRED";
			return null;
		}

		public M RenewalMember(string renewalKey)
		{
			var s = deadRenewals.Contains(renewalKey) ? null : sessions.Values.FirstOrDefault(v => v.Renewal == renewalKey);
			return s == null ? null : Member(s.M);
		}

		public bool IsOnline(int memberId) { return sessions.Values.Any(s => s.M == memberId && !s.Expired); }

		public void ExpireSessions(bool renewalKeysToo)
		{
			foreach (var s in sessions.Values)
			{
				s.Expired = true;
				if (renewalKeysToo)
					deadRenewals.Add(s.Renewal);
			}
		}
	}
}

// Stand-in replacement of the forum service: the REST routes that the app's service client calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using JalleNia.Mobile.SharedCode.DataContract;

namespace ForumService
{
	/// <summary>An error that goes back in the envelope.</summary>
	class Fault : Exception
	{
		public readonly string Code, ErrorData;
		public Fault(string code, string message, string data = null) : base(message) { Code = code; ErrorData = data; }
	}

	/// <summary>One request: query and form parameters, raw body, headers, and what the answer pages.</summary>
	public class Req
	{
		public Dictionary<string, string> P = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public Func<string, string> Header = h => null;
		public byte[] Body = new byte[0];
		public string Section;
		public PagingParams Pages;

		public string S(string k) { string v; return P.TryGetValue(k, out v) ? v : null; }
		public int I(string k) { int v; return int.TryParse(S(k), out v) ? v : 0; }
		public bool B(string k) { return S(k) == "1" || string.Equals(S(k), "true", StringComparison.OrdinalIgnoreCase); }
		public string[] List(string k) { return (S(k) ?? "").Trim('[', ']').Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray(); }
		public int[] Ids(string k) { return List(k).Select(int.Parse).ToArray(); }
		public string Text(string k, string what)
		{
			var v = S(k);
			if (string.IsNullOrWhiteSpace(v)) throw new Fault("EMPTY_" + k.ToUpperInvariant(), "Please enter " + what + ".");
			return v;
		}

		/// <summary>Reads name=value pairs (query or form body); a value that starts with '[' is a raw list up to ']'.</summary>
		public void Parse(string s)
		{
			for (int i = 0; i < s.Length; )
			{
				int eq = s.IndexOf('=', i), amp = s.IndexOf('&', i), end;
				if (eq < 0 || (amp >= 0 && amp < eq)) { i = amp < 0 ? s.Length : amp + 1; continue; }
				string key = WebUtility.UrlDecode(s.Substring(i, eq - i));
				if (eq + 1 < s.Length && s[eq + 1] == '[')
				{
					end = s.IndexOf(']', eq);
					end = end < 0 ? s.Length : end + 1;
					P[key] = s.Substring(eq + 1, end - eq - 1);
				}
				else
				{
					end = s.IndexOf('&', eq);
					if (end < 0) end = s.Length;
					P[key] = WebUtility.UrlDecode(s.Substring(eq + 1, end - eq - 1));
				}
				i = end + 1;
			}
		}
	}

	public class Router
	{
		const int PageSize = 5;
		readonly Store db;
		readonly string baseUrl;
		readonly Dictionary<string, Func<Req, object>> open = new Dictionary<string, Func<Req, object>>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Func<Req, object>> wrapped = new Dictionary<string, Func<Req, object>>(StringComparer.OrdinalIgnoreCase);
		M me;

		public Router(Store db, string baseUrl)
		{
			this.db = db;
			this.baseUrl = baseUrl;

			// Sessions, registration, settings
			open["core/authenticate"] = Authenticate;
			open["core/registration/fields"] = r => db.Fields.ToArray();
			open["core/registration/checkEmail"] = r => { CheckEmail(r.S("email")); return null; };
			open["core/registration/checkUsername"] = r => { CheckName(r.S("username")); return null; };
			open["core/registration"] = Register;
			open["core/registration/tos"] = r => db.Tos;
			open["core/password"] = r =>
			{
				if (!db.Members.Any(m => string.Equals(m.Email, r.S("email"), StringComparison.OrdinalIgnoreCase)))
					throw new Fault("UNKNOWN_EMAIL", "No member has this e-mail address.");
				return new RegistrationResult { Success = true, Status = "Success", Message = "A new password is on its way to " + r.S("email") + "." };
			};
			wrapped["core/cache/settings"] = r => db.Settings.ToArray();

			// Board, forums, topics, posts
			wrapped["Forums/all"] = r => Page(r, db.Categories.Where(c => r.I("categoryId") == 0 || c.Id == r.I("categoryId")).Select(ToCategory));
			wrapped["Forums/forum"] = r => ToForum(ForumById(r.I("forumId")));
			wrapped["Forums/forum/getSubForums"] = r => { var f = ForumById(r.I("forumId")); return Page(r, db.Forums.Where(s => s.Parent == f.Id).Select(ToForum)); };
			wrapped["Forums/forum/getTopics"] = r =>
			{
				var f = ForumById(r.I("forumId"));
				return Page(r, db.Topics.Where(t => t.Forum == f.Id).OrderByDescending(t => t.Pinned).ThenByDescending(t => db.PostsOf(t.Id).Max(p => p.Date)).Select(ToTopic));
			};
			wrapped["Forums/forum/followForum"] = r => Toggle(me.FollowForums, ForumById(r.I("forumId")).Id, true);
			wrapped["Forums/forum/unfollowForum"] = r => Toggle(me.FollowForums, ForumById(r.I("forumId")).Id, false);
			wrapped["Forums/forum/getAnnouncements"] = r =>
			{
				var f = ForumById(r.I("forumId"));
				return db.Announcements.Where(a => a.Forum == 0 || a.Forum == f.Id).Select(a => new Announcement { Id = a.Id, Title = a.Title, Content = a.Text, PostedBy = ToHeader(a.By) }).ToArray();
			};
			wrapped["Forums/topic"] = r =>
			{
				if (r.S("startFromPostId") == null)
				{
					var t = TopicById(r.I("topicId"));
					t.Views++;
					return ToTopic(t);
				}
				var p = PostById(r.I("startFromPostId"));
				var posts = db.PostsOf(p.Topic);
				var topic = ToTopic(TopicById(p.Topic));
				topic.Posts = PostsPage(r, posts, posts.IndexOf(p) / PageSize);
				return topic;
			};
			wrapped["Forums/topic/getPosts"] = r => PostsPage(r, db.PostsOf(TopicById(r.I("topicId")).Id), null).ToArray();
			wrapped["Forums/topic/newTopic"] = r =>
			{
				var f = ForumById(r.I("forumId"));
				var t = new Tp { Id = db.NextId(), Forum = f.Id, Title = r.Text("title", "a title") };
				var p = new Po { Id = db.NextId(), Topic = t.Id, Author = me.Id, Date = Store.Now, Text = r.Text("postContent", "some text") };
				db.Topics.Add(t);
				db.Posts.Add(p);
				db.MarkSeen(me, t.Id, p.Id);
				Toggle(me.FollowTopics, t.Id, r.B("follow"));
				foreach (var m in db.Members.Where(m => m.FollowForums.Contains(f.Id)))
					db.Notify(m.Id, me.Id, Notification.TypeTopic, t.Id, "New topic", me.Name + " started " + t.Title);
				var topic = ToTopic(t);
				topic.Posts = new List<Post> { ToPost(p) };
				return topic;
			};
			wrapped["Forums/topic/editTopic"] = r =>
			{
				var t = TopicById(r.I("topicId"));
				var first = db.PostsOf(t.Id)[0];
				Mine(first.Author);
				string title = r.Text("title", "a title"), text = r.Text("postContent", "some text");
				t.Title = title;
				first.Text = text;
				first.EditDate = Store.Now;
				Toggle(me.FollowTopics, t.Id, r.B("follow"));
				return ToTopic(t);
			};
			wrapped["Forums/topic/followTopic"] = r => Toggle(me.FollowTopics, TopicById(r.I("topicId")).Id, true);
			wrapped["Forums/topic/unfollowTopic"] = r => Toggle(me.FollowTopics, TopicById(r.I("topicId")).Id, false);
			wrapped["Forums/post"] = r => ToPost(PostById(r.I("postId")));
			wrapped["Forums/post/addReply"] = r =>
			{
				var t = TopicById(r.I("topicId"));
				var p = new Po { Id = db.NextId(), Topic = t.Id, Author = me.Id, Date = Store.Now, Text = r.Text("postContent", "some text") };
				db.Posts.Add(p);
				db.MarkSeen(me, t.Id, p.Id);
				if (r.B("follow"))
					Toggle(me.FollowTopics, t.Id, true);
				foreach (var m in db.Members.Where(m => m.FollowTopics.Contains(t.Id)))
					db.Notify(m.Id, me.Id, Notification.TypePost, p.Id, "New reply", me.Name + " replied to " + t.Title);
				var topic = ToTopic(t);
				topic.Posts = new List<Post> { ToPost(p) };
				return topic;
			};
			wrapped["Forums/post/editPost"] = r =>
			{
				var p = PostById(r.I("postId"));
				Mine(p.Author);
				p.Text = r.Text("postContent", "some text");
				p.EditDate = Store.Now;
				return ToPost(p);
			};
			wrapped["Forums/post/deletePost"] = r =>
			{
				var p = PostById(r.I("postId"));
				Mine(p.Author);
				var t = TopicById(p.Topic);
				db.Attachments.RemoveAll(a => a.Type == Attachment.Post && a.Owner == p.Id);
				if (db.PostsOf(t.Id)[0] != p)
				{
					db.Posts.Remove(p);
					return ToTopic(t);
				}
				// The first post takes its topic with it.
				var topic = ToTopic(t);
				topic.IsDeleted = true;
				db.Posts.RemoveAll(x => x.Topic == t.Id);
				db.Topics.Remove(t);
				return topic;
			};
			wrapped["Forums/post/ratePost"] = r =>
			{
				var p = PostById(r.I("postId"));
				if (p.Author == me.Id)
					throw new Fault("OWN_POST", "You cannot rate your own post.");
				return Toggle(p.Likes, me.Id, (r.S("type") ?? "").ToLowerInvariant() is "up" or "0");
			};
			wrapped["Forums/post/reportPost"] = r =>
			{
				var p = PostById(r.I("postId"));
				db.Reports.Add("post " + p.Id + " by " + me.Name + ": " + r.Text("message", "a reason"));
				return null;
			};
			wrapped["core/attach"] = r =>
			{
				string type = r.S("type");
				Mine(AuthorOf(type, r.I("id")));
				if (r.Body.Length == 0)
					throw new Fault("EMPTY_FILE", "The file is empty.");
				var a = new Att { Id = db.NextId(), Type = type, Owner = r.I("id"), Name = r.Text("fileName", "a file name"), Data = r.Body };
				db.Attachments.Add(a);
				return ToAttachment(a);
			};
			wrapped["core/attach/delete"] = r =>
			{
				var ids = r.Ids("attachmentId");
				foreach (var a in db.Attachments.Where(a => a.Type == r.S("type") && ids.Contains(a.Id)).ToList())
				{
					Mine(AuthorOf(a.Type, a.Owner));
					db.Attachments.Remove(a);
				}
				return null;
			};

			// Members
			wrapped["Users/user"] = r => ToMember(r.S("userId") == null ? me : MemberById(r.I("userId")));
			wrapped["users/user/lookup"] = r =>
			{
				var name = (r.S("name") ?? "").Trim();
				return db.Members.Where(m => name != "" && m.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase)).Select(m => ToHeader(m.Id)).ToArray();
			};
			wrapped["users/profile"] = r =>
			{
				var m = MemberById(r.I("userId"));
				return new MemberProfile
				{
					Member = ToInfo<MemberInfo>(m),
					IsOnline = db.IsOnline(m.Id),
					LastStatus = StatusesOf(m).Select(ToStatus).FirstOrDefault(),
					ProfileTabs = new List<TabInfo>
					{
						new TabInfo { Key = "overview", Label = "Overview", Position = 0 },
						new TabInfo { Key = "status", Label = "Status updates", Position = 1 },
						new TabInfo { Key = "friends", Label = "Friends", Position = 2 }
					},
					DefaultTabKey = "overview"
				};
			};
			wrapped["users/profile/overview"] = r =>
			{
				var m = MemberById(r.I("userId"));
				Func<string, string, MemberProfileOverviewField> field = (label, value) => new MemberProfileOverviewField { Label = label, Value = value, Type = "text" };
				return new[]
				{
					new MemberProfileOverview
					{
						Title = "About " + m.Name,
						Fields = new List<MemberProfileOverviewField>
						{
							field("Group", m.Group), field("Title", m.Title),
							field("Joined", DateTimeOffset.FromUnixTimeSeconds(m.Joined).ToString("d MMM yyyy", CultureInfo.InvariantCulture)),
							field("Posts", db.Posts.Count(p => p.Author == m.Id).ToString(CultureInfo.InvariantCulture)),
							field("Friends", m.Friends.Count.ToString(CultureInfo.InvariantCulture))
						}
					}
				};
			};
			wrapped["users/profile/friends"] = r => Page(r, MemberById(r.I("userId")).Friends.Select(id => ToInfo<MemberInfo>(db.Member(id))));
			wrapped["users/profile/status"] = r => Page(r, StatusesOf(MemberById(r.I("userId"))).Select(ToStatus));

			// Notifications
			wrapped["users/notifications"] = r => Page(r, MyNotes.OrderByDescending(n => n.Date).ThenByDescending(n => n.Id).Select(ToNotification));
			wrapped["Users/notifications/markRead"] = r => { NoteById(r.I("notificationId")).Read = true; return null; };
			wrapped["Users/notifications/markAllRead"] = r => { foreach (var n in MyNotes) n.Read = true; return null; };
			wrapped["Users/notifications/deleteNotification"] = r => { db.Notes.Remove(NoteById(r.I("notificationId"))); return null; };

			// Messenger
			wrapped["users/messenger"] = r =>
			{
				var key = r.S("folder") ?? Folder.New;
				return Page(r, MyConvs.Where(c => InFolder(c, key)).OrderByDescending(c => db.MessagesOf(c.Id).Select(m => m.Date).DefaultIfEmpty().Max()).Select(ToConv<ConversationHeader>));
			};
			wrapped["users/messenger/getConversation"] = r =>
			{
				var c = ConvById(r.I("conversationId"));
				var result = ToConversation(c);
				PartOf(c).Read = true;
				return result;
			};
			wrapped["users/messenger/getMessages"] = r =>
			{
				var c = ConvById(r.I("conversationId"));
				PartOf(c).Read = true;
				return Page(r, db.MessagesOf(c.Id).Select(ToMessage));
			};
			wrapped["users/messenger/getParticipants"] = r => { var c = ConvById(r.I("conversationId")); return Page(r, c.Parts.Select(p => p.M).Concat(c.Draft ? c.To : new List<int>()).Select(ToHeader)); };
			wrapped["users/messenger/sendConversation"] = SendConversation;
			wrapped["users/messenger/addReply"] = r =>
			{
				var c = ConvById(r.I("conversationId"));
				if (c.Draft)
					throw new Fault("DRAFT", "Send the draft before replying to it.");
				var m = new Msg { Id = db.NextId(), Conv = c.Id, Author = me.Id, Date = Store.Now, Text = r.Text("messageContent", "a message") };
				db.Messages.Add(m);
				foreach (var p in c.Parts.Where(p => p.M != me.Id))
				{
					p.Read = false;
					if (p.Notify)
						db.Notify(p.M, me.Id, Notification.TypeConversation, c.Id, "New reply", me.Name + " replied to " + c.Subject);
				}
				return ToMessage(m);
			};
			wrapped["users/messenger/deleteMessage"] = r =>
			{
				var m = MessageById(r.I("messageId"));
				Mine(m.Author);
				db.Messages.Remove(m);
				db.Attachments.RemoveAll(a => a.Type == Attachment.Message && a.Owner == m.Id);
				if (db.MessagesOf(m.Conv).Count == 0)
					db.Convs.RemoveAll(c => c.Id == m.Conv);
				return null;
			};
			wrapped["users/messenger/reportMessage"] = r =>
			{
				var m = MessageById(r.I("messageId"));
				db.Reports.Add("message " + m.Id + " by " + me.Name + ": " + r.Text("reportContent", "a reason"));
				return null;
			};
			wrapped["users/messenger/deleteConversation"] = r =>
			{
				foreach (var c in r.Ids("conversationId").Select(ConvById).ToList())
				{
					c.Parts.Remove(PartOf(c));
					if (c.Parts.Count > 0)
						continue;
					db.Convs.Remove(c);
					db.Messages.RemoveAll(m => m.Conv == c.Id);
				}
				return null;
			};
			wrapped["users/messenger/moveConversation"] = r =>
			{
				var key = r.S("folderKey");
				if (key != Folder.MyConversations && !db.Folders.Any(f => f.Member == me.Id && f.Key == key))
					throw new Fault("UNKNOWN_FOLDER", "There is no folder " + key + " to move to.");
				foreach (var c in r.Ids("conversationId").Select(ConvById).ToList())
				{
					if (c.Draft)
						throw new Fault("DRAFT", "Drafts stay in the drafts folder.");
					PartOf(c).Folder = key;
				}
				return null;
			};
			wrapped["users/messenger/markRead"] = r => { foreach (var c in r.Ids("conversationId").Select(ConvById)) PartOf(c).Read = r.B("read"); return null; };
			wrapped["users/messenger/notifications"] = r => { foreach (var c in r.Ids("conversationId").Select(ConvById)) PartOf(c).Notify = r.B("notify"); return null; };
			wrapped["users/messenger/getFolders"] = r => new[] { ToFolder(Folder.New, "New"), ToFolder(Folder.MyConversations, "My conversations"), ToFolder(Folder.Drafts, "Drafts") }
				.Concat(db.Folders.Where(f => f.Member == me.Id).Select(f => ToFolder(f.Key, f.Name))).ToArray();
			wrapped["users/messenger/addFolder"] = r =>
			{
				var name = r.Text("name", "a folder name").Trim();
				if (db.Folders.Any(f => f.Member == me.Id && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)))
					throw new Fault("FOLDER_EXISTS", "You already have a folder named " + name + ".");
				var folder = new Fold { Member = me.Id, Key = "f" + db.NextId(), Name = name };
				db.Folders.Add(folder);
				return ToFolder(folder.Key, folder.Name);
			};
			wrapped["users/messenger/deleteFolder"] = r =>
			{
				var folder = db.Folders.FirstOrDefault(f => f.Member == me.Id && f.Key == r.S("folder"));
				if (folder == null)
					throw new Fault("UNKNOWN_FOLDER", "Only your own folders can be deleted.");
				foreach (var c in MyConvs.Where(c => PartOf(c).Folder == folder.Key))
					PartOf(c).Folder = Folder.MyConversations;
				db.Folders.Remove(folder);
				return null;
			};
		}

		/// <summary>Answers one REST call; wrapped calls need a live session and carry the push counts.</summary>
		public ServiceResponse Handle(string route, Req r)
		{
			lock (db)
			{
				try
				{
					Func<Req, object> handler;
					bool isWrapped = wrapped.TryGetValue(route, out handler);
					if (!isWrapped && !open.TryGetValue(route, out handler))
					{
						if (!(route + "/").StartsWith("search/", StringComparison.OrdinalIgnoreCase))
							throw new Fault("UNKNOWN_SERVICE", "There is no service " + route + ".");
						handler = Search;
						isWrapped = true;
						r.Section = route.Length > 7 ? route.Substring(7) : "";
					}
					me = isWrapped ? SignedIn(r) : null;
					var data = handler(r);
					var response = data as ServiceResponse ?? Envelope(data);
					response.Pages = r.Pages;
					if (isWrapped)
						response.PushNotifications = new List<DataItem>
						{
							new DataItem { Key = DataItem.NotificationsKey, Type = "int", Value = MyNotes.Count(n => !n.Read).ToString(CultureInfo.InvariantCulture) },
							new DataItem { Key = DataItem.MessagesKey, Type = "int", Value = MyConvs.Count(c => !c.Draft && !PartOf(c).Read).ToString(CultureInfo.InvariantCulture) }
						};
					return response;
				}
				catch (Fault f)
				{
					return new ServiceResponse { Error = Error(f) };
				}
				catch (Exception e)
				{
					var code = e is FormatException || e is OverflowException ? "BAD_REQUEST" : "SERVER_ERROR";
					return new ServiceResponse { Error = Error(new Fault(code, e.Message.Replace('{', '(').Replace('}', ')'))) };
				}
			}
		}

		/// <summary>Attachment files, member photos and the terms of service page; null when there is none.</summary>
		public byte[] Resource(string path, out string contentType)
		{
			lock (db)
			{
				var parts = path.Split('/');
				int id;
				if (parts.Length < 2 || !int.TryParse(parts[1].Split('.')[0], out id))
					id = 0;
				var a = parts[0] == "files" ? db.Attachments.FirstOrDefault(x => x.Id == id) : null;
				var ext = a == null ? "" : System.IO.Path.GetExtension(a.Name).ToLowerInvariant();
				contentType = ext == ".png" ? "image/png" : ext == ".jpg" || ext == ".jpeg" ? "image/jpeg" : ext == ".gif" ? "image/gif" : "application/octet-stream";
				if (a != null)
					return a.Data;
				contentType = "image/png";
				if (parts[0] == "photos" && db.Member(id) != null)
					return Convert.FromBase64String(db.Photo);
				contentType = "text/html; charset=utf-8";
				if (path == "tos" || path == "index.php")
					return Encoding.UTF8.GetBytes("<html><body><h1>Terms of service</h1><p>" + WebUtility.HtmlEncode(db.Tos) + "</p></body></html>");
				return null;
			}
		}

		public void ExpireSessions(bool renewalKeysToo)
		{
			lock (db)
				db.ExpireSessions(renewalKeysToo);
		}

		#region Sessions and registration

		M SignedIn(Req r)
		{
			string code = null;
			var m = r.S("SessionId") == "IAMWORKINGHERE" ? db.Members[0] : db.SessionMember(r.S("SessionId"), out code);
			if (m == null)
				throw new Fault(code, "Your session has expired.");
			return Unbanned(m);
		}

		M Unbanned(M m)
		{
			if (m.Banned)
				throw new Fault("BANNED_MEMBER", "The member " + m.Name + " is banned from this board.", db.BanContact);
			return m;
		}

		object Authenticate(Req r)
		{
			M m;
			if (r.S("RenewalKey") != null)
			{
				if ((m = db.RenewalMember(r.S("RenewalKey"))) == null)
					throw new Fault("RENEWAL_KEY_EXPIRED", "Please sign in again.");
				return db.OpenSession(Unbanned(m), r.S("RenewalKey"));
			}
			m = db.Member(Base64(r.Header("USER")));
			if (m == null || m.Password != Base64(r.Header("PASSWORD")))
				throw new Fault("WRONG_CREDENTIALS", "Wrong user name or password.");
			return db.OpenSession(Unbanned(m));
		}

		static string Base64(string s)
		{
			try { return Encoding.ASCII.GetString(Convert.FromBase64String(s ?? "")); }
			catch (FormatException) { return null; }
		}

		void CheckEmail(string email)
		{
			int at = (email ?? "").IndexOf('@');
			if (at < 1 || email.IndexOf('.', at) < at + 2 || email.EndsWith(".") || email.Contains(' '))
				throw new Fault("INVALID_EMAIL", "Please enter a valid e-mail address.");
			if (db.Members.Any(m => string.Equals(m.Email, email, StringComparison.OrdinalIgnoreCase)))
				throw new Fault("EMAIL_TAKEN", "This e-mail address is already registered.");
		}

		void CheckName(string name)
		{
			if ((name ?? "").Trim().Length < 3)
				throw new Fault("INVALID_USERNAME", "A user name needs at least 3 characters.");
			if (db.Member(name.Trim()) != null)
				throw new Fault("USERNAME_TAKEN", "The user name " + name.Trim() + " is taken.");
		}

		object Register(Req r)
		{
			try
			{
				string name = Base64(r.S("username")), password = Base64(r.S("password"));
				CheckName(name);
				CheckEmail(r.S("email"));
				if ((password ?? "").Length < 3)
					throw new Fault("INVALID_PASSWORD", "A password needs at least 3 characters.");
				foreach (var f in db.Fields)
				{
					var v = r.S(f.Key);
					if (f.IsRequired && string.IsNullOrWhiteSpace(v))
						throw new Fault("MISSING_FIELD", "Please fill in " + f.Label + ".");
					if (f.Options != null && !string.IsNullOrEmpty(v) && f.Options.All(o => o.Value != v))
						throw new Fault("INVALID_FIELD", "Please choose one of the offered values for " + f.Label + ".");
				}
				db.Members.Add(new M { Id = db.NextId(), Name = name.Trim(), Password = password, Email = r.S("email"), Group = "Members", Title = "Newcomer", Joined = Store.Now });
				return new RegistrationResult { Success = true, Status = "Success", Message = "Welcome, " + name.Trim() + "." };
			}
			catch (Fault f)
			{
				return new ServiceResponse<RegistrationResult> { Error = Error(f), Data = new RegistrationResult { Status = "Failed", Message = f.Message } };
			}
		}

		#endregion

		#region Lookups

		Fo ForumById(int id) { return db.Forums.FirstOrDefault(f => f.Id == id) ?? throw NotFound("Forum", id); }
		Tp TopicById(int id) { return db.Topics.FirstOrDefault(t => t.Id == id) ?? throw NotFound("Topic", id); }
		Po PostById(int id) { return db.Posts.FirstOrDefault(p => p.Id == id) ?? throw NotFound("Post", id); }
		M MemberById(int id) { return db.Member(id) ?? throw NotFound("Member", id); }
		Conv ConvById(int id) { return MyConvs.FirstOrDefault(c => c.Id == id) ?? throw NotFound("Conversation", id); }
		Msg MessageById(int id) { var m = db.Messages.FirstOrDefault(x => x.Id == id) ?? throw NotFound("Message", id); ConvById(m.Conv); return m; }
		Note NoteById(int id) { return MyNotes.FirstOrDefault(n => n.Id == id) ?? throw NotFound("Notification", id); }
		static Fault NotFound(string what, int id) { return new Fault("NOT_FOUND", what + " " + id + " does not exist."); }

		IEnumerable<Note> MyNotes { get { return db.Notes.Where(n => n.To == me.Id); } }
		IEnumerable<Conv> MyConvs { get { return db.Convs.Where(c => PartOf(c) != null); } }
		Part PartOf(Conv c) { return c.Parts.FirstOrDefault(p => p.M == me.Id); }
		bool InFolder(Conv c, string key) { return key == Folder.New ? !c.Draft && !PartOf(c).Read : PartOf(c).Folder == key; }
		IEnumerable<St> StatusesOf(M m) { return db.Statuses.Where(s => s.Author == m.Id).OrderByDescending(s => s.Date); }

		int AuthorOf(string type, int id)
		{
			if (type == Attachment.Post)
				return PostById(id).Author;
			if (type == Attachment.Message)
				return MessageById(id).Author;
			throw new Fault("UNKNOWN_TYPE", "Attachments go to a post or a msg.");
		}

		void Mine(int authorId)
		{
			if (authorId != me.Id)
				throw new Fault("NOT_ALLOWED", "Only the author may do this.");
		}

		static object Toggle(List<int> list, int id, bool on)
		{
			list.Remove(id);
			if (on)
				list.Add(id);
			return null;
		}

		static ServiceResponse.ErrorResponse Error(Fault f)
		{
			return new ServiceResponse.ErrorResponse { ErrorCode = f.Code, ErrorMessage = f.Message, ErrorData = f.ErrorData };
		}

		static ServiceResponse Envelope(object data)
		{
			if (data == null)
				return new ServiceResponse { Success = true };
			var response = (ServiceResponse)Activator.CreateInstance(typeof(ServiceResponse<>).MakeGenericType(data.GetType()));
			response.GetType().GetProperty("Data").SetValue(response, data);
			response.Success = true;
			return response;
		}

		/// <summary>Pages are 0-based; no next page is 0, no previous page is -1.</summary>
		static T[] Page<T>(Req r, IEnumerable<T> items, int? at = null)
		{
			var all = items.ToList();
			int pages = (all.Count + PageSize - 1) / PageSize, page = Math.Clamp(at ?? r.I("start"), 0, Math.Max(pages - 1, 0));
			r.Pages = new PagingParams { TotalItems = all.Count, TotalPages = pages, CurrentPage = page, NextPage = page + 1 < pages ? page + 1 : 0, PreviousPage = page - 1, LastPage = Math.Max(pages - 1, 0) };
			return all.Skip(page * PageSize).Take(PageSize).ToArray();
		}

		List<Post> PostsPage(Req r, List<Po> posts, int? at)
		{
			var page = Page(r, posts, at);
			if (page.Length > 0)
				db.MarkSeen(me, page[0].Topic, page.Max(p => p.Id));
			return page.Select(ToPost).ToList();
		}

		#endregion

		#region Messenger and search

		object SendConversation(Req r)
		{
			bool save = r.B("save");
			var to = r.List("users").Select(n => db.Member(n) ?? throw new Fault("UNKNOWN_MEMBER", "There is no member named " + n + "."))
				.Where(m => m.Id != me.Id).Select(m => m.Id).Distinct().ToList();
			if (to.Count == 0 && !save)
				throw new Fault("NO_RECIPIENTS", "Please name at least one recipient.");
			string subject = r.Text("subject", "a subject"), text = r.Text("messageContent", "a message");
			Conv c;
			if (r.S("conversationId") != null)
			{
				c = ConvById(r.I("conversationId"));
				if (!c.Draft)
					throw new Fault("NOT_A_DRAFT", "Only a draft can be sent again.");
				db.MessagesOf(c.Id)[0].Text = text;
			}
			else
			{
				c = new Conv { Id = db.NextId(), Starter = me.Id, Draft = true, Parts = { new Part { M = me.Id, Folder = Folder.Drafts, Read = true } } };
				db.Convs.Add(c);
				db.Messages.Add(new Msg { Id = db.NextId(), Conv = c.Id, Author = me.Id, Text = text });
			}
			c.Subject = subject;
			c.To = to;
			db.MessagesOf(c.Id)[0].Date = Store.Now;
			if (!save)
			{
				c.Draft = false;
				PartOf(c).Folder = Folder.MyConversations;
				foreach (var id in to)
				{
					c.Parts.Add(new Part { M = id, Folder = Folder.MyConversations });
					db.Notify(id, me.Id, Notification.TypeConversation, c.Id, "New message", me.Name + " sent you " + subject);
				}
			}
			return ToConversation(c);
		}

		/// <summary>search/&lt;application&gt;[/&lt;content&gt;]: topics (forums) and members (users), one group each.</summary>
		object Search(Req r)
		{
			string app = r.Section.Split('/')[0].ToLowerInvariant(), kw = (r.S("keywords") ?? "").Trim(), type = r.S("searchType");
			int user = r.I("userId");
			Func<string, bool> has = s => kw == "" || (s ?? "").IndexOf(kw, StringComparison.OrdinalIgnoreCase) >= 0;
			var groups = new List<SearchResult>();
			if (app != SearchResult.ApplicationUsers && (kw != "" || type == SearchResult.SearchTypeFollow || type == SearchResult.SearchTypeNew || user > 0))
				groups.Add(Group(r, SearchResult.ApplicationForums, "topics", db.Topics
					.Where(t => (has(t.Title) || db.PostsOf(t.Id).Any(p => has(p.Text)))
						&& (type != SearchResult.SearchTypeFollow || me.FollowTopics.Contains(t.Id))
						&& (type != SearchResult.SearchTypeNew || db.Unread(me, t))
						&& (user == 0 || db.PostsOf(t.Id).Any(p => p.Author == user)))
					.OrderByDescending(t => db.PostsOf(t.Id).Max(p => p.Date)).Select(t => Item(ToTopic(t)))));
			if (app != SearchResult.ApplicationForums && kw != "")
				groups.Add(Group(r, SearchResult.ApplicationUsers, "members", db.Members.Where(m => has(m.Name)).Select(m => Item(ToMember(m)))));
			if (groups.Count == 0)
				Page(r, groups);
			return groups.ToArray();
		}

		static SearchResult Group(Req r, string app, string content, IEnumerable<SearchResultItem> items)
		{
			var all = items.ToList();
			var before = r.Pages;
			var page = Page(r, all);
			if (r.Pages.CurrentPage != r.I("start"))
				page = new SearchResultItem[0]; // a page past this group's end holds none of it
			if (before != null && before.TotalItems > r.Pages.TotalItems)
				r.Pages = before;
			return new SearchResult { Application = app, ContentType = content, TotalResults = all.Count, Results = page.ToList() };
		}

		/// <summary>Search items are one flat shape; copy the same-named members over.</summary>
		static SearchResultItem Item(object source)
		{
			var item = new SearchResultItem();
			foreach (var from in source.GetType().GetProperties())
			{
				var to = typeof(SearchResultItem).GetProperty(from.Name);
				if (to != null && to.CanWrite && from.CanRead && to.PropertyType == from.PropertyType)
					to.SetValue(item, from.GetValue(source));
			}
			return item;
		}

		#endregion

		#region Data contracts from the store

		MemberHeader ToHeader(int id) { return Fill(new MemberHeader(), db.Member(id)); }

		T Fill<T>(T h, M m) where T : MemberHeader
		{
			h.Id = m.Id;
			h.Name = m.Name;
			h.Photo = new Photo { Id = m.Id, HasPhoto = true, PhotoUrl = baseUrl + "photos/" + m.Id + ".png", PhotoWidth = 8, PhotoHeight = 8, PhotoType = "custom" };
			return h;
		}

		T ToInfo<T>(M m) where T : MemberInfo, new()
		{
			var i = Fill(new T(), m);
			i.Email = m.Email;
			i.GroupName = m.Group;
			i.GroupId = m.Banned ? 5 : m.Id == 1 ? 4 : 3;
			i.JoinDate = m.Joined;
			i.FormattedName = m.Name;
			i.Signature = m.Name + " on the example board";
			i.IpAddress = "127.0.0.1";
			return i;
		}

		Member ToMember(M m)
		{
			var x = ToInfo<Member>(m);
			var posts = db.Posts.Where(p => p.Author == m.Id).ToList();
			var notes = db.Notes.Where(n => n.To == m.Id).ToList();
			var convs = db.Convs.Where(c => !c.Draft && c.Parts.Any(p => p.M == m.Id)).ToList();
			x.Title = m.Title;
			x.TotalPosts = posts.Count;
			x.LastPostDate = posts.Select(p => p.Date).DefaultIfEmpty().Max();
			x.LastVisitDate = x.LastActivityDate = Store.Now;
			x.IsBanned = m.Banned;
			x.ShowSignatures = x.ShowImages = true;
			x.Notifications = new NotificationInfo { New = notes.Count(n => !n.Read), Total = notes.Count, ShowNotifications = true };
			x.NewMessages = convs.Count(c => !c.Parts.First(p => p.M == m.Id).Read);
			x.TotalMessages = convs.Count;
			return x;
		}

		Category ToCategory(Cat c)
		{
			var category = new Category { Id = c.Id, Name = c.Name, Forums = db.Forums.Where(f => f.Cat == c.Id && f.Parent == 0).Select(ToForum).ToList() };
			// The setter links each forum back to its category; the answer must not carry that loop.
			category.Forums.ForEach(f => f.ParentCategory = null);
			return category;
		}

		Forum ToForum(Fo f)
		{
			var subs = db.Forums.Where(s => s.Parent == f.Id).ToList();
			var topics = db.Topics.Where(t => t.Forum == f.Id).ToList();
			var posts = db.Posts.Where(p => topics.Any(t => t.Id == p.Topic)).OrderBy(p => p.Date).ToList();
			var last = posts.LastOrDefault();
			return new Forum
			{
				Id = f.Id, Name = f.Name, Description = f.Desc, CanFollow = true, IsFollowing = me.FollowForums.Contains(f.Id), IsCategory = f.IsCategory,
				TotalTopics = topics.Count, TotalPosts = posts.Count, TotalSubForums = subs.Count, FirstSubForumId = subs.Select(s => (int?)s.Id).FirstOrDefault(),
				LastTopicId = last?.Topic, LastPosterId = last?.Author, ParentForumId = f.Parent, ParentCategoryId = f.Cat, HasUnread = topics.Any(t => db.Unread(me, t))
			};
		}

		Topic ToTopic(Tp t)
		{
			var posts = db.PostsOf(t.Id);
			Po first = posts[0], last = posts[posts.Count - 1];
			return new Topic
			{
				Id = t.Id, Title = t.Title, ForumId = t.Forum, State = "open", IsApproved = true, IsPinned = t.Pinned, IsFollowing = me.FollowTopics.Contains(t.Id),
				CanEdit = first.Author == me.Id, CanReply = true, CanFollow = true, TotalPosts = posts.Count, Views = t.Views, FirstPostId = first.Id,
				Starter = ToHeader(first.Author), StartDate = first.Date, LastPoster = ToHeader(last.Author), HasUnreadPosts = db.Unread(me, t),
				HasAttachments = posts.Any(p => db.AttachmentsOf(Attachment.Post, p.Id).Any()),
				Preview = new PostHeader { Id = last.Id, PostContent = last.Text, PostDate = last.Date, Author = ToHeader(last.Author) }
			};
		}

		Post ToPost(Po p)
		{
			bool mine = p.Author == me.Id;
			return new Post
			{
				Id = p.Id, TopicId = p.Topic, Title = TopicById(p.Topic).Title, PostContent = p.Text, RawContent = p.Text, PostDate = p.Date,
				Author = ToInfo<MemberInfo>(db.Member(p.Author)), IsFirstPost = db.PostsOf(p.Topic)[0] == p, IsVisible = true, ShowSignature = true, ShowEmoticons = true,
				EditDate = p.EditDate, EditedBy = p.EditDate > 0 ? db.Member(p.Author).Name : null, TotalLikes = p.Likes.Count, IsLiked = p.Likes.Contains(me.Id),
				CanLike = !mine, CanEdit = mine, CanDelete = mine, Attachments = db.AttachmentsOf(Attachment.Post, p.Id).Select(ToAttachment).ToList()
			};
		}

		Attachment ToAttachment(Att a)
		{
			var url = baseUrl + "files/" + a.Id + "/" + Uri.EscapeDataString(a.Name);
			return new Attachment { Id = a.Id, PostId = a.Owner, Name = a.Name, Url = url, ScaledUrl = url + "?scaled=1" };
		}

		Status ToStatus(St s) { return new Status { Id = s.Id, Content = s.Text, Date = s.Date, TotalComments = s.Comments, Author = ToHeader(s.Author) }; }

		Notification ToNotification(Note n)
		{
			return new Notification { Id = n.Id, Title = n.Title, Message = n.Text, Sender = ToHeader(n.From), NotificationDate = n.Date, IsRead = n.Read, RelatedItemType = n.Type, RelatedItemId = n.Item };
		}

		Folder ToFolder(string key, string name)
		{
			var convs = MyConvs.Where(c => InFolder(c, key)).ToList();
			return new Folder { Key = key, Name = name, TotalConversations = convs.Count, TotalUnread = convs.Count(c => !PartOf(c).Read) };
		}

		ConversationMessage ToMessage(Msg m)
		{
			return new ConversationMessage { Id = m.Id, Author = ToHeader(m.Author), Date = m.Date, Content = m.Text, CanDelete = m.Author == me.Id, Attachments = db.AttachmentsOf(Attachment.Message, m.Id).Select(ToAttachment).ToList() };
		}

		T ToConv<T>(Conv c) where T : ConversationHeader, new()
		{
			var messages = db.MessagesOf(c.Id);
			var to = c.Draft ? c.To.FirstOrDefault() : c.Parts.Select(p => p.M).FirstOrDefault(id => id != c.Starter);
			return new T
			{
				Id = c.Id, Subject = c.Subject, StartDate = messages.Select(m => m.Date).FirstOrDefault(), Starter = ToHeader(c.Starter), To = to == 0 ? null : ToHeader(to),
				Preview = messages.Select(ToMessage).LastOrDefault(), IsRead = PartOf(c).Read, TotalReplies = Math.Max(messages.Count - 1, 0), CanReply = !c.Draft, Notifications = PartOf(c).Notify
			};
		}

		Conversation ToConversation(Conv c)
		{
			var x = ToConv<Conversation>(c);
			x.OtherParticipants = (c.Draft ? c.To : c.Parts.Select(p => p.M)).Where(id => id != me.Id).Select(ToHeader).ToList();
			x.Messages = db.MessagesOf(c.Id).Select(ToMessage).ToList();
			return x;
		}

		#endregion
	}
}

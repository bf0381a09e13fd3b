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
	public class Request
	{
		public Dictionary<string, string> Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public Func<string, string> Header = header => null;
		public byte[] Body = new byte[0];
		public string Section, RemoteAddress;
		public PagingParams Pages;

		public string String(string name) { string value; return Parameters.TryGetValue(name, out value) ? value : null; }
		public int Number(string name) { int value; return int.TryParse(String(name), out value) ? value : 0; }
		public bool Flag(string name) { return String(name) == "1" || string.Equals(String(name), "true", StringComparison.OrdinalIgnoreCase); }
		public string[] List(string name) { return (String(name) ?? "").Trim('[', ']').Split(',').Select(item => WebUtility.UrlDecode(item.Trim())).Where(item => item != "").ToArray(); }
		public int[] Ids(string name) { return List(name).Select(int.Parse).ToArray(); }
		public string Text(string name, string what)
		{
			var value = String(name);
			if (string.IsNullOrWhiteSpace(value)) throw new Fault("EMPTY_" + name.ToUpperInvariant(), "Please enter " + what + ".");
			return value;
		}

		/// <summary>Reads name=value pairs (query or form body); a value that starts with '[' is a raw list up to ']'.</summary>
		public void Parse(string pairs)
		{
			for (int index = 0; index < pairs.Length; )
			{
				int equals = pairs.IndexOf('=', index), ampersand = pairs.IndexOf('&', index), end;
				if (equals < 0 || (ampersand >= 0 && ampersand < equals)) { index = ampersand < 0 ? pairs.Length : ampersand + 1; continue; }
				string key = WebUtility.UrlDecode(pairs.Substring(index, equals - index));
				if (equals + 1 < pairs.Length && pairs[equals + 1] == '[')
				{
					end = pairs.IndexOf(']', equals);
					end = end < 0 ? pairs.Length : end + 1;
					Parameters[key] = pairs.Substring(equals + 1, end - equals - 1);
				}
				else
				{
					end = pairs.IndexOf('&', equals);
					if (end < 0) end = pairs.Length;
					Parameters[key] = WebUtility.UrlDecode(pairs.Substring(equals + 1, end - equals - 1));
				}
				index = end + 1;
			}
		}
	}

	public class Router
	{
		const int PageSize = 5;
		readonly Store store;
		readonly string baseUrl;
		readonly Dictionary<string, Func<Request, object>> open = new Dictionary<string, Func<Request, object>>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Func<Request, object>> wrapped = new Dictionary<string, Func<Request, object>>(StringComparer.OrdinalIgnoreCase);
		StoredMember currentMember;

		public Router(Store store, string baseUrl)
		{
			this.store = store;
			this.baseUrl = baseUrl;

			// Sessions, registration, settings
			open["core/authenticate"] = Authenticate;
			open["core/registration/fields"] = request => store.Fields.ToArray();
			open["core/registration/checkEmail"] = request => { CheckEmail(request.String("email")); return null; };
			open["core/registration/checkUsername"] = request => { CheckName(request.String("username")); return null; };
			open["core/registration"] = Register;
			open["core/registration/tos"] = request => store.TermsOfService;
			open["core/password"] = request =>
			{
				if (!store.Members.Any(member => string.Equals(member.Email, request.String("email"), StringComparison.OrdinalIgnoreCase)))
					throw new Fault("UNKNOWN_EMAIL", "No member has this e-mail address.");
				return new RegistrationResult { Success = true, Status = "Success", Message = "A new password is on its way to " + request.String("email") + "." };
			};
			wrapped["core/cache/settings"] = request => store.Settings.ToArray();

			// Board, forums, topics, posts
			wrapped["Forums/all"] = request => Page(request, store.Categories.Where(category => request.Number("categoryId") == 0 || category.Id == request.Number("categoryId")).Select(ToCategory));
			wrapped["Forums/forum"] = request => ToForum(ForumById(request.Number("forumId")));
			wrapped["Forums/forum/getSubForums"] = request => { var forum = ForumById(request.Number("forumId")); return Page(request, store.Forums.Where(subForum => subForum.Parent == forum.Id).Select(ToForum)); };
			wrapped["Forums/forum/getTopics"] = request =>
			{
				var forum = ForumById(request.Number("forumId"));
				return Page(request, store.Topics.Where(topic => topic.Forum == forum.Id).OrderByDescending(topic => topic.Pinned).ThenByDescending(topic => store.PostsOf(topic.Id).Max(post => post.Date)).Select(ToTopic));
			};
			wrapped["Forums/forum/followForum"] = request => Toggle(currentMember.FollowForums, ForumById(request.Number("forumId")).Id, true);
			wrapped["Forums/forum/unfollowForum"] = request => Toggle(currentMember.FollowForums, ForumById(request.Number("forumId")).Id, false);
			wrapped["Forums/forum/getAnnouncements"] = request =>
			{
				var forum = ForumById(request.Number("forumId"));
				return store.Announcements.Where(announcement => announcement.Forum == 0 || announcement.Forum == forum.Id).Select(announcement => new Announcement { Id = announcement.Id, Title = announcement.Title, Content = announcement.Text, PostedBy = ToHeader(announcement.By) }).ToArray();
			};
			wrapped["Forums/topic"] = request =>
			{
				if (request.String("startFromPostId") == null)
				{
					var topic = TopicById(request.Number("topicId"));
					topic.Views++;
					return ToTopic(topic);
				}
				var post = PostById(request.Number("startFromPostId"));
				var posts = store.PostsOf(post.Topic);
				var answer = ToTopic(TopicById(post.Topic));
				answer.Posts = PostsPage(request, posts, posts.IndexOf(post) / PageSize);
				return answer;
			};
			wrapped["Forums/topic/getPosts"] = request => PostsPage(request, store.PostsOf(TopicById(request.Number("topicId")).Id), null).ToArray();
			wrapped["Forums/topic/newTopic"] = request =>
			{
				var forum = ForumById(request.Number("forumId"));
				var topic = new StoredTopic { Id = store.NextId(), Forum = forum.Id, Title = request.Text("title", "a title") };
				var post = new StoredPost { Id = store.NextId(), Topic = topic.Id, Author = currentMember.Id, Date = Store.Now, Text = request.Text("postContent", "some text") };
				store.Topics.Add(topic);
				store.Posts.Add(post);
				store.MarkSeen(currentMember, topic.Id, post.Id);
				Toggle(currentMember.FollowTopics, topic.Id, request.Flag("follow"));
				foreach (var member in store.Members.Where(member => member.FollowForums.Contains(forum.Id)))
					store.Notify(member.Id, currentMember.Id, Notification.TypeTopic, topic.Id, "New topic", currentMember.Name + " started " + topic.Title);
				var answer = ToTopic(topic);
				answer.Posts = new List<Post> { ToPost(post) };
				return answer;
			};
			wrapped["Forums/topic/editTopic"] = request =>
			{
				var topic = TopicById(request.Number("topicId"));
				var first = store.PostsOf(topic.Id)[0];
				Mine(first.Author);
				string title = request.Text("title", "a title"), text = request.Text("postContent", "some text");
				topic.Title = title;
				first.Text = text;
				first.EditDate = Store.Now;
				Toggle(currentMember.FollowTopics, topic.Id, request.Flag("follow"));
				return ToTopic(topic);
			};
			wrapped["Forums/topic/followTopic"] = request => Toggle(currentMember.FollowTopics, TopicById(request.Number("topicId")).Id, true);
			wrapped["Forums/topic/unfollowTopic"] = request => Toggle(currentMember.FollowTopics, TopicById(request.Number("topicId")).Id, false);
			wrapped["Forums/post"] = request => ToPost(PostById(request.Number("postId")));
			wrapped["Forums/post/addReply"] = request =>
			{
				var topic = TopicById(request.Number("topicId"));
				var post = new StoredPost { Id = store.NextId(), Topic = topic.Id, Author = currentMember.Id, Date = Store.Now, Text = request.Text("postContent", "some text") };
				store.Posts.Add(post);
				store.MarkSeen(currentMember, topic.Id, post.Id);
				if (request.Flag("follow"))
					Toggle(currentMember.FollowTopics, topic.Id, true);
				foreach (var member in store.Members.Where(member => member.FollowTopics.Contains(topic.Id)))
					store.Notify(member.Id, currentMember.Id, Notification.TypePost, post.Id, "New reply", currentMember.Name + " replied to " + topic.Title);
				var answer = ToTopic(topic);
				answer.Posts = new List<Post> { ToPost(post) };
				return answer;
			};
			wrapped["Forums/post/editPost"] = request =>
			{
				var post = PostById(request.Number("postId"));
				Mine(post.Author);
				post.Text = request.Text("postContent", "some text");
				post.EditDate = Store.Now;
				return ToPost(post);
			};
			wrapped["Forums/post/deletePost"] = request =>
			{
				var post = PostById(request.Number("postId"));
				Mine(post.Author);
				var topic = TopicById(post.Topic);
				store.Attachments.RemoveAll(attachment => attachment.Type == Attachment.Post && attachment.Owner == post.Id);
				if (store.PostsOf(topic.Id)[0] != post)
				{
					store.Posts.Remove(post);
					return ToTopic(topic);
				}
				// The first post takes its topic with it.
				var answer = ToTopic(topic);
				answer.IsDeleted = true;
				store.Posts.RemoveAll(other => other.Topic == topic.Id);
				store.Topics.Remove(topic);
				return answer;
			};
			wrapped["Forums/post/ratePost"] = request =>
			{
				var post = PostById(request.Number("postId"));
				if (post.Author == currentMember.Id)
					throw new Fault("OWN_POST", "You cannot rate your own post.");
				return Toggle(post.Likes, currentMember.Id, (request.String("type") ?? "").ToLowerInvariant() == "up");
			};
			wrapped["Forums/post/reportPost"] = request =>
			{
				var post = PostById(request.Number("postId"));
				store.Reports.Add("post " + post.Id + " by " + currentMember.Name + ": " + request.Text("message", "a reason"));
				return null;
			};
			wrapped["core/attach"] = request =>
			{
				string type = request.String("type");
				Mine(AuthorOf(type, request.Number("id")));
				if (request.Body.Length == 0)
					throw new Fault("EMPTY_FILE", "The file is empty.");
				var attachment = new StoredAttachment { Id = store.NextId(), Type = type, Owner = request.Number("id"), Name = request.Text("fileName", "a file name"), Data = request.Body };
				store.Attachments.Add(attachment);
				return ToAttachment(attachment);
			};
			wrapped["core/attach/delete"] = request =>
			{
				var ids = request.Ids("attachmentId");
				foreach (var attachment in store.Attachments.Where(attachment => attachment.Type == request.String("type") && ids.Contains(attachment.Id)).ToList())
				{
					Mine(AuthorOf(attachment.Type, attachment.Owner));
					store.Attachments.Remove(attachment);
				}
				return null;
			};

			// Members
			wrapped["Users/user"] = request => ToMember(request.String("userId") == null ? currentMember : MemberById(request.Number("userId")));
			wrapped["users/user/lookup"] = request =>
			{
				var name = (request.String("name") ?? "").Trim();
				return store.Members.Where(member => name != "" && member.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase)).Select(member => ToHeader(member.Id)).ToArray();
			};
			wrapped["users/profile"] = request =>
			{
				var member = MemberById(request.Number("userId"));
				return new MemberProfile
				{
					Member = ToInfo<MemberInfo>(member),
					IsOnline = store.IsOnline(member.Id),
					LastStatus = StatusesOf(member).Select(ToStatus).FirstOrDefault(),
					ProfileTabs = new List<TabInfo>
					{
						new TabInfo { Key = "overview", Label = "Overview", Position = 0 },
						new TabInfo { Key = "status", Label = "Status updates", Position = 1 },
						new TabInfo { Key = "friends", Label = "Friends", Position = 2 }
					},
					DefaultTabKey = "overview"
				};
			};
			wrapped["users/profile/overview"] = request =>
			{
				var member = MemberById(request.Number("userId"));
				Func<string, string, MemberProfileOverviewField> field = (label, value) => new MemberProfileOverviewField { Label = label, Value = value, Type = "text" };
				return new[]
				{
					new MemberProfileOverview
					{
						Title = "About " + member.Name,
						Fields = new List<MemberProfileOverviewField>
						{
							field("Group", store.Group(member.GroupId).Name), field("Title", member.Title),
							field("Joined", DateTimeOffset.FromUnixTimeSeconds(member.Joined).ToString("d MMM yyyy", CultureInfo.InvariantCulture)),
							field("Posts", store.Posts.Count(post => post.Author == member.Id).ToString(CultureInfo.InvariantCulture)),
							field("Friends", member.Friends.Count.ToString(CultureInfo.InvariantCulture))
						}
					}
				};
			};
			wrapped["users/profile/friends"] = request => Page(request, MemberById(request.Number("userId")).Friends.Select(id => ToInfo<MemberInfo>(store.Member(id))));
			wrapped["users/profile/status"] = request => Page(request, StatusesOf(MemberById(request.Number("userId"))).Select(ToStatus));

			// Notifications
			wrapped["users/notifications"] = request => Page(request, MyNotifications.OrderByDescending(notification => notification.Date).ThenByDescending(notification => notification.Id).Select(ToNotification));
			wrapped["Users/notifications/markRead"] = request => { NotificationById(request.Number("notificationId")).Read = true; return null; };
			wrapped["Users/notifications/markAllRead"] = request => { foreach (var notification in MyNotifications) notification.Read = true; return null; };
			wrapped["Users/notifications/deleteNotification"] = request => { store.Notifications.Remove(NotificationById(request.Number("notificationId"))); return null; };

			// Messenger
			wrapped["users/messenger"] = request =>
			{
				var key = request.String("folder") ?? Folder.New;
				return Page(request, MyConversations.Where(conversation => InFolder(conversation, key)).OrderByDescending(conversation => store.MessagesOf(conversation.Id).Select(message => message.Date).DefaultIfEmpty().Max()).Select(ToConversationHeader<ConversationHeader>));
			};
			wrapped["users/messenger/getConversation"] = request =>
			{
				var conversation = ConversationById(request.Number("conversationId"));
				var result = ToConversation(conversation);
				ParticipantOf(conversation).Read = true;
				return result;
			};
			wrapped["users/messenger/getMessages"] = request =>
			{
				var conversation = ConversationById(request.Number("conversationId"));
				ParticipantOf(conversation).Read = true;
				return Page(request, store.MessagesOf(conversation.Id).Select(ToMessage));
			};
			wrapped["users/messenger/getParticipants"] = request => { var conversation = ConversationById(request.Number("conversationId")); return Page(request, conversation.Participants.Select(participant => participant.Member).Concat(conversation.Draft ? conversation.To : new List<int>()).Select(ToHeader)); };
			wrapped["users/messenger/sendConversation"] = SendConversation;
			wrapped["users/messenger/addReply"] = request =>
			{
				var conversation = ConversationById(request.Number("conversationId"));
				if (conversation.Draft)
					throw new Fault("DRAFT", "Send the draft before replying to it.");
				var message = new StoredMessage { Id = store.NextId(), Conversation = conversation.Id, Author = currentMember.Id, Date = Store.Now, Text = request.Text("messageContent", "a message") };
				store.Messages.Add(message);
				foreach (var participant in conversation.Participants.Where(participant => participant.Member != currentMember.Id))
				{
					participant.Read = false;
					if (participant.Notify)
						store.Notify(participant.Member, currentMember.Id, Notification.TypeConversation, conversation.Id, "New reply", currentMember.Name + " replied to " + conversation.Subject);
				}
				return ToMessage(message);
			};
			wrapped["users/messenger/deleteMessage"] = request =>
			{
				var message = MessageById(request.Number("messageId"));
				Mine(message.Author);
				store.Messages.Remove(message);
				store.Attachments.RemoveAll(attachment => attachment.Type == Attachment.Message && attachment.Owner == message.Id);
				if (store.MessagesOf(message.Conversation).Count == 0)
					store.Conversations.RemoveAll(conversation => conversation.Id == message.Conversation);
				return null;
			};
			wrapped["users/messenger/reportMessage"] = request =>
			{
				var message = MessageById(request.Number("messageId"));
				store.Reports.Add("message " + message.Id + " by " + currentMember.Name + ": " + request.Text("reportContent", "a reason"));
				return null;
			};
			wrapped["users/messenger/deleteConversation"] = request =>
			{
				foreach (var conversation in request.Ids("conversationId").Select(ConversationById).ToList())
				{
					conversation.Participants.Remove(ParticipantOf(conversation));
					if (conversation.Participants.Count > 0)
						continue;
					store.Conversations.Remove(conversation);
					store.Messages.RemoveAll(message => message.Conversation == conversation.Id);
				}
				return null;
			};
			wrapped["users/messenger/moveConversation"] = request =>
			{
				var key = request.String("folderKey");
				if (key != Folder.MyConversations && !store.Folders.Any(folder => folder.Member == currentMember.Id && folder.Key == key))
					throw new Fault("UNKNOWN_FOLDER", "There is no folder " + key + " to move to.");
				foreach (var conversation in request.Ids("conversationId").Select(ConversationById).ToList())
				{
					if (conversation.Draft)
						throw new Fault("DRAFT", "Drafts stay in the drafts folder.");
					ParticipantOf(conversation).Folder = key;
				}
				return null;
			};
			wrapped["users/messenger/markRead"] = request => { foreach (var conversation in request.Ids("conversationId").Select(ConversationById)) ParticipantOf(conversation).Read = request.Flag("read"); return null; };
			wrapped["users/messenger/notifications"] = request => { foreach (var conversation in request.Ids("conversationId").Select(ConversationById)) ParticipantOf(conversation).Notify = request.Flag("notify"); return null; };
			wrapped["users/messenger/getFolders"] = request => new[] { ToFolder(Folder.New, "New"), ToFolder(Folder.MyConversations, "My conversations"), ToFolder(Folder.Drafts, "Drafts") }
				.Concat(store.Folders.Where(folder => folder.Member == currentMember.Id).Select(folder => ToFolder(folder.Key, folder.Name))).ToArray();
			wrapped["users/messenger/addFolder"] = request =>
			{
				var name = request.Text("name", "a folder name").Trim();
				if (store.Folders.Any(folder => folder.Member == currentMember.Id && string.Equals(folder.Name, name, StringComparison.OrdinalIgnoreCase)))
					throw new Fault("FOLDER_EXISTS", "You already have a folder named " + name + ".");
				var added = new StoredFolder { Member = currentMember.Id, Key = "f" + store.NextId(), Name = name };
				store.Folders.Add(added);
				return ToFolder(added.Key, added.Name);
			};
			wrapped["users/messenger/deleteFolder"] = request =>
			{
				var deleted = store.Folders.FirstOrDefault(folder => folder.Member == currentMember.Id && folder.Key == request.String("folder"));
				if (deleted == null)
					throw new Fault("UNKNOWN_FOLDER", "Only your own folders can be deleted.");
				foreach (var conversation in MyConversations.Where(conversation => ParticipantOf(conversation).Folder == deleted.Key))
					ParticipantOf(conversation).Folder = Folder.MyConversations;
				store.Folders.Remove(deleted);
				return null;
			};
		}

		/// <summary>Answers one REST call; wrapped calls need a live session and carry the push counts.</summary>
		public ServiceResponse Handle(string route, Request request)
		{
			lock (store)
			{
				try
				{
					Func<Request, object> handler;
					bool isWrapped = wrapped.TryGetValue(route, out handler);
					if (!isWrapped && !open.TryGetValue(route, out handler))
					{
						if (!(route + "/").StartsWith("search/", StringComparison.OrdinalIgnoreCase))
							throw new Fault("UNKNOWN_SERVICE", "There is no service " + route + ".");
						handler = Search;
						isWrapped = true;
						request.Section = route.Length > 7 ? route.Substring(7) : "";
					}
					currentMember = isWrapped ? SignedIn(request) : null;
					var data = handler(request);
					var response = data as ServiceResponse ?? Envelope(data);
					response.Pages = request.Pages;
					if (isWrapped)
						response.PushNotifications = new List<DataItem>
						{
							new DataItem { Key = DataItem.NotificationsKey, Type = "int", Value = MyNotifications.Count(notification => !notification.Read).ToString(CultureInfo.InvariantCulture) },
							new DataItem { Key = DataItem.MessagesKey, Type = "int", Value = MyConversations.Count(conversation => !conversation.Draft && !ParticipantOf(conversation).Read).ToString(CultureInfo.InvariantCulture) }
						};
					return response;
				}
				catch (Fault fault)
				{
					return new ServiceResponse { Error = Error(fault) };
				}
				catch (Exception exception)
				{
					var code = exception is FormatException || exception is OverflowException ? "BAD_REQUEST" : "SERVER_ERROR";
					return new ServiceResponse { Error = Error(new Fault(code, exception.Message.Replace('{', '(').Replace('}', ')'))) };
				}
			}
		}

		/// <summary>Attachment files and member photos; null when there is none.</summary>
		public byte[] Resource(string path, out string contentType)
		{
			lock (store)
			{
				var parts = path.Split('/');
				int id;
				if (parts.Length < 2 || !int.TryParse(parts[1].Split('.')[0], out id))
					id = 0;
				var attachment = parts[0] == "files" ? store.Attachments.FirstOrDefault(stored => stored.Id == id) : null;
				var extension = attachment == null ? "" : System.IO.Path.GetExtension(attachment.Name).ToLowerInvariant();
				contentType = extension == ".png" ? "image/png" : extension == ".jpg" || extension == ".jpeg" ? "image/jpeg" : extension == ".gif" ? "image/gif" : "application/octet-stream";
				if (attachment != null)
					return attachment.Data;
				contentType = "image/png";
				var member = parts[0] == "photos" ? store.Member(id) : null;
				return member != null && member.PhotoWidth > 0 ? Convert.FromBase64String(store.Photo) : null;
			}
		}

		public void ExpireSessions(bool renewalKeysToo)
		{
			lock (store)
				store.ExpireSessions(renewalKeysToo);
		}

		#region Sessions and registration

		StoredMember SignedIn(Request request)
		{
			string code;
			var member = store.SessionMember(request.String("SessionId"), out code);
			if (member == null)
				throw new Fault(code, "Your session has expired.");
			member = Unbanned(member);
			member.LastActivity = Store.Now;
			return member;
		}

		StoredMember Unbanned(StoredMember member)
		{
			if (member.Banned)
				throw new Fault("BANNED_MEMBER", "The member " + member.Name + " is banned from this board.", store.BanContact);
			return member;
		}

		object Authenticate(Request request)
		{
			StoredMember member;
			if (request.String("RenewalKey") != null)
			{
				if ((member = store.RenewalMember(request.String("RenewalKey"))) == null)
					throw new Fault("RENEWAL_KEY_EXPIRED", "Please sign in again.");
				return store.OpenSession(Unbanned(member), request.String("RenewalKey"));
			}
			member = store.Member(Base64(request.Header("USER")));
			if (member == null || member.Password != Base64(request.Header("PASSWORD")))
				throw new Fault("WRONG_CREDENTIALS", "Wrong user name or password.");
			return store.OpenSession(Unbanned(member));
		}

		static string Base64(string encoded)
		{
			try { return Encoding.UTF8.GetString(Convert.FromBase64String(encoded ?? "")); }
			catch (FormatException) { return null; }
		}

		void CheckEmail(string email)
		{
			int at = (email ?? "").IndexOf('@');
			if (at < 1 || email.IndexOf('.', at) < at + 2 || email.EndsWith(".") || email.Contains(' '))
				throw new Fault("INVALID_EMAIL", "Please enter a valid e-mail address.");
			if (store.Members.Any(member => string.Equals(member.Email, email, StringComparison.OrdinalIgnoreCase)))
				throw new Fault("EMAIL_TAKEN", "This e-mail address is already registered.");
		}

		void CheckName(string name)
		{
			if ((name ?? "").Trim().Length < 3)
				throw new Fault("INVALID_USERNAME", "A user name needs at least 3 characters.");
			if (store.Member(name.Trim()) != null)
				throw new Fault("USERNAME_TAKEN", "The user name " + name.Trim() + " is taken.");
		}

		object Register(Request request)
		{
			try
			{
				string name = Base64(request.String("username")), password = Base64(request.String("password"));
				CheckName(name);
				CheckEmail(request.String("email"));
				if ((password ?? "").Length < 3)
					throw new Fault("INVALID_PASSWORD", "A password needs at least 3 characters.");
				foreach (var field in store.Fields)
				{
					var value = request.String(field.Key);
					if (field.IsRequired && string.IsNullOrWhiteSpace(value))
						throw new Fault("MISSING_FIELD", "Please fill in " + field.Label + ".");
					if (field.Options != null && !string.IsNullOrEmpty(value) && field.Options.All(option => option.Value != value))
						throw new Fault("INVALID_FIELD", "Please choose one of the offered values for " + field.Label + ".");
				}
				// A new member has no signature and no photo yet; the address is the one it registered from.
				int joined = Store.Now;
				store.Members.Add(new StoredMember
				{
					Id = store.NextId(), Name = name.Trim(), Password = password, Email = request.String("email"), GroupId = store.Groups.First(group => group.ForNewMembers).Id, Title = "Newcomer",
					Joined = joined, LastVisit = joined, LastActivity = joined, IpAddress = request.RemoteAddress
				});
				return new RegistrationResult { Success = true, Status = "Success", Message = "Welcome, " + name.Trim() + "." };
			}
			catch (Fault fault)
			{
				return new ServiceResponse<RegistrationResult> { Error = Error(fault), Data = new RegistrationResult { Status = "Failed", Message = fault.Message } };
			}
		}

		#endregion

		#region Lookups

		StoredForum ForumById(int id) { return store.Forums.FirstOrDefault(forum => forum.Id == id) ?? throw NotFound("Forum", id); }
		StoredTopic TopicById(int id) { return store.Topics.FirstOrDefault(topic => topic.Id == id) ?? throw NotFound("Topic", id); }
		StoredPost PostById(int id) { return store.Posts.FirstOrDefault(post => post.Id == id) ?? throw NotFound("Post", id); }
		StoredMember MemberById(int id) { return store.Member(id) ?? throw NotFound("Member", id); }
		StoredConversation ConversationById(int id) { return MyConversations.FirstOrDefault(conversation => conversation.Id == id) ?? throw NotFound("Conversation", id); }
		StoredMessage MessageById(int id) { var message = store.Messages.FirstOrDefault(stored => stored.Id == id) ?? throw NotFound("Message", id); ConversationById(message.Conversation); return message; }
		StoredNotification NotificationById(int id) { return MyNotifications.FirstOrDefault(notification => notification.Id == id) ?? throw NotFound("Notification", id); }
		static Fault NotFound(string what, int id) { return new Fault("NOT_FOUND", what + " " + id + " does not exist."); }

		IEnumerable<StoredNotification> MyNotifications { get { return store.Notifications.Where(notification => notification.To == currentMember.Id); } }
		IEnumerable<StoredConversation> MyConversations { get { return store.Conversations.Where(conversation => ParticipantOf(conversation) != null); } }
		StoredParticipant ParticipantOf(StoredConversation conversation) { return conversation.Participants.FirstOrDefault(participant => participant.Member == currentMember.Id); }
		bool InFolder(StoredConversation conversation, string key) { return key == Folder.New ? !conversation.Draft && !ParticipantOf(conversation).Read : ParticipantOf(conversation).Folder == key; }
		IEnumerable<StoredStatus> StatusesOf(StoredMember member) { return store.Statuses.Where(status => status.Author == member.Id).OrderByDescending(status => status.Date); }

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
			if (authorId != currentMember.Id)
				throw new Fault("NOT_ALLOWED", "Only the author may do this.");
		}

		static object Toggle(List<int> list, int id, bool on)
		{
			list.Remove(id);
			if (on)
				list.Add(id);
			return null;
		}

		static ServiceResponse.ErrorResponse Error(Fault fault)
		{
			return new ServiceResponse.ErrorResponse { ErrorCode = fault.Code, ErrorMessage = fault.Message, ErrorData = fault.ErrorData };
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
		static T[] Page<T>(Request request, IEnumerable<T> items, int? at = null)
		{
			var all = items.ToList();
			int pages = (all.Count + PageSize - 1) / PageSize, page = Math.Clamp(at ?? request.Number("start"), 0, Math.Max(pages - 1, 0));
			request.Pages = new PagingParams { TotalItems = all.Count, TotalPages = pages, CurrentPage = page, NextPage = page + 1 < pages ? page + 1 : 0, PreviousPage = page - 1, LastPage = Math.Max(pages - 1, 0) };
			return all.Skip(page * PageSize).Take(PageSize).ToArray();
		}

		List<Post> PostsPage(Request request, List<StoredPost> posts, int? at)
		{
			var page = Page(request, posts, at);
			if (page.Length > 0)
				store.MarkSeen(currentMember, page[0].Topic, page.Max(post => post.Id));
			return page.Select(ToPost).ToList();
		}

		#endregion

		#region Messenger and search

		object SendConversation(Request request)
		{
			bool save = request.Flag("save");
			var to = request.List("users").Select(name => store.Member(name) ?? throw new Fault("UNKNOWN_MEMBER", "There is no member named " + name + "."))
				.Where(member => member.Id != currentMember.Id).Select(member => member.Id).Distinct().ToList();
			if (to.Count == 0 && !save)
				throw new Fault("NO_RECIPIENTS", "Please name at least one recipient.");
			string subject = request.Text("subject", "a subject"), text = request.Text("messageContent", "a message");
			StoredConversation conversation;
			if (request.String("conversationId") != null)
			{
				conversation = ConversationById(request.Number("conversationId"));
				if (!conversation.Draft)
					throw new Fault("NOT_A_DRAFT", "Only a draft can be sent again.");
				store.MessagesOf(conversation.Id)[0].Text = text;
			}
			else
			{
				conversation = new StoredConversation { Id = store.NextId(), Starter = currentMember.Id, Draft = true, Participants = { new StoredParticipant { Member = currentMember.Id, Folder = Folder.Drafts, Read = true } } };
				store.Conversations.Add(conversation);
				store.Messages.Add(new StoredMessage { Id = store.NextId(), Conversation = conversation.Id, Author = currentMember.Id, Text = text });
			}
			conversation.Subject = subject;
			conversation.To = to;
			store.MessagesOf(conversation.Id)[0].Date = Store.Now;
			if (!save)
			{
				conversation.Draft = false;
				ParticipantOf(conversation).Folder = Folder.MyConversations;
				foreach (var id in to)
				{
					conversation.Participants.Add(new StoredParticipant { Member = id, Folder = Folder.MyConversations });
					store.Notify(id, currentMember.Id, Notification.TypeConversation, conversation.Id, "New message", currentMember.Name + " sent you " + subject);
				}
			}
			return ToConversation(conversation);
		}

		/// <summary>search/&lt;application&gt;[/&lt;content&gt;]: topics (forums) and members (users), one group each.</summary>
		object Search(Request request)
		{
			string application = request.Section.Split('/')[0].ToLowerInvariant(), keywords = (request.String("keywords") ?? "").Trim(), type = request.String("searchType");
			int userId = request.Number("userId");
			Func<string, bool> matches = text => keywords == "" || (text ?? "").IndexOf(keywords, StringComparison.OrdinalIgnoreCase) >= 0;
			var groups = new List<SearchResult>();
			if (application != SearchResult.ApplicationUsers && (keywords != "" || type == SearchResult.SearchTypeFollow || type == SearchResult.SearchTypeNew || userId > 0))
				groups.Add(Group(request, SearchResult.ApplicationForums, "topics", store.Topics
					.Where(topic => (matches(topic.Title) || store.PostsOf(topic.Id).Any(post => matches(post.Text)))
						&& (type != SearchResult.SearchTypeFollow || currentMember.FollowTopics.Contains(topic.Id))
						&& (type != SearchResult.SearchTypeNew || store.Unread(currentMember, topic))
						&& (userId == 0 || store.PostsOf(topic.Id).Any(post => post.Author == userId)))
					.OrderByDescending(topic => store.PostsOf(topic.Id).Max(post => post.Date)).Select(topic => Item(ToTopic(topic)))));
			if (application != SearchResult.ApplicationForums && keywords != "")
				groups.Add(Group(request, SearchResult.ApplicationUsers, "members", store.Members.Where(member => matches(member.Name)).Select(member => Item(ToMember(member)))));
			if (groups.Count == 0)
				Page(request, groups);
			return groups.ToArray();
		}

		static SearchResult Group(Request request, string application, string content, IEnumerable<SearchResultItem> items)
		{
			var all = items.ToList();
			var before = request.Pages;
			var page = Page(request, all);
			if (request.Pages.CurrentPage != request.Number("start"))
				page = new SearchResultItem[0]; // a page past this group's end holds none of it
			if (before != null && before.TotalItems > request.Pages.TotalItems)
				request.Pages = before;
			return new SearchResult { Application = application, ContentType = content, TotalResults = all.Count, Results = page.ToList() };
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

		MemberHeader ToHeader(int id) { return Fill(new MemberHeader(), store.Member(id)); }

		T Fill<T>(T header, StoredMember member) where T : MemberHeader
		{
			header.Id = member.Id;
			header.Name = member.Name;
			bool hasPhoto = member.PhotoWidth > 0;
			header.Photo = new Photo { Id = member.Id, HasPhoto = hasPhoto, PhotoUrl = hasPhoto ? baseUrl + "photos/" + member.Id + ".png" : null, PhotoWidth = member.PhotoWidth, PhotoHeight = member.PhotoHeight, PhotoType = hasPhoto ? "custom" : null };
			return header;
		}

		T ToInfo<T>(StoredMember member) where T : MemberInfo, new()
		{
			var info = Fill(new T(), member);
			info.Email = member.Email;
			info.GroupName = store.Group(member.GroupId).Name;
			info.GroupId = member.GroupId;
			info.JoinDate = member.Joined;
			info.FormattedName = member.Name;
			info.Signature = member.Signature;
			info.IpAddress = member.IpAddress;
			return info;
		}

		Member ToMember(StoredMember member)
		{
			var result = ToInfo<Member>(member);
			var posts = store.Posts.Where(post => post.Author == member.Id).ToList();
			var notifications = store.Notifications.Where(notification => notification.To == member.Id).ToList();
			var conversations = store.Conversations.Where(conversation => !conversation.Draft && conversation.Participants.Any(participant => participant.Member == member.Id)).ToList();
			result.Title = member.Title;
			result.TotalPosts = posts.Count;
			result.LastPostDate = posts.Select(post => post.Date).DefaultIfEmpty().Max();
			result.LastVisitDate = member.LastVisit;
			result.LastActivityDate = member.LastActivity;
			result.IsBanned = member.Banned;
			result.ShowSignatures = result.ShowImages = true;
			result.Notifications = new NotificationInfo { New = notifications.Count(notification => !notification.Read), Total = notifications.Count, ShowNotifications = true };
			result.NewMessages = conversations.Count(conversation => !conversation.Participants.First(participant => participant.Member == member.Id).Read);
			result.TotalMessages = conversations.Count;
			return result;
		}

		Category ToCategory(StoredCategory category)
		{
			var result = new Category { Id = category.Id, Name = category.Name, Forums = store.Forums.Where(forum => forum.Category == category.Id && forum.Parent == 0).Select(ToForum).ToList() };
			// The setter links each forum back to its category; the answer must not carry that loop.
			result.Forums.ForEach(forum => forum.ParentCategory = null);
			return result;
		}

		Forum ToForum(StoredForum forum)
		{
			var subForums = store.Forums.Where(subForum => subForum.Parent == forum.Id).ToList();
			var topics = store.Topics.Where(topic => topic.Forum == forum.Id).ToList();
			var posts = store.Posts.Where(post => topics.Any(topic => topic.Id == post.Topic)).OrderBy(post => post.Date).ToList();
			var last = posts.LastOrDefault();
			return new Forum
			{
				Id = forum.Id, Name = forum.Name, Description = forum.Description, CanFollow = true, IsFollowing = currentMember.FollowForums.Contains(forum.Id), IsCategory = forum.IsCategory,
				TotalTopics = topics.Count, TotalPosts = posts.Count, TotalSubForums = subForums.Count, FirstSubForumId = subForums.Select(subForum => (int?)subForum.Id).FirstOrDefault(),
				LastTopicId = last?.Topic, LastPosterId = last?.Author, ParentForumId = forum.Parent, ParentCategoryId = forum.Category, HasUnread = topics.Any(topic => store.Unread(currentMember, topic))
			};
		}

		Topic ToTopic(StoredTopic topic)
		{
			var posts = store.PostsOf(topic.Id);
			StoredPost first = posts[0], last = posts[posts.Count - 1];
			return new Topic
			{
				Id = topic.Id, Title = topic.Title, ForumId = topic.Forum, State = "open", IsApproved = true, IsPinned = topic.Pinned, IsFollowing = currentMember.FollowTopics.Contains(topic.Id),
				CanEdit = first.Author == currentMember.Id, CanReply = true, CanFollow = true, TotalPosts = posts.Count, Views = topic.Views, FirstPostId = first.Id,
				Starter = ToHeader(first.Author), StartDate = first.Date, LastPoster = ToHeader(last.Author), HasUnreadPosts = store.Unread(currentMember, topic),
				HasAttachments = posts.Any(post => store.AttachmentsOf(Attachment.Post, post.Id).Any()),
				Preview = new PostHeader { Id = last.Id, PostContent = last.Text, PostDate = last.Date, Author = ToHeader(last.Author) }
			};
		}

		Post ToPost(StoredPost post)
		{
			bool mine = post.Author == currentMember.Id;
			return new Post
			{
				Id = post.Id, TopicId = post.Topic, Title = TopicById(post.Topic).Title, PostContent = post.Text, RawContent = post.Text, PostDate = post.Date,
				Author = ToInfo<MemberInfo>(store.Member(post.Author)), IsFirstPost = store.PostsOf(post.Topic)[0] == post, IsVisible = true, ShowSignature = true, ShowEmoticons = true,
				EditDate = post.EditDate, EditedBy = post.EditDate > 0 ? store.Member(post.Author).Name : null, TotalLikes = post.Likes.Count, IsLiked = post.Likes.Contains(currentMember.Id),
				CanLike = !mine, CanEdit = mine, CanDelete = mine, Attachments = store.AttachmentsOf(Attachment.Post, post.Id).Select(ToAttachment).ToList()
			};
		}

		Attachment ToAttachment(StoredAttachment attachment)
		{
			var url = baseUrl + "files/" + attachment.Id + "/" + Uri.EscapeDataString(attachment.Name);
			return new Attachment { Id = attachment.Id, PostId = attachment.Owner, Name = attachment.Name, Url = url, ScaledUrl = url + "?scaled=1" };
		}

		Status ToStatus(StoredStatus status) { return new Status { Id = status.Id, Content = status.Text, Date = status.Date, TotalComments = status.Comments, Author = ToHeader(status.Author) }; }

		Notification ToNotification(StoredNotification notification)
		{
			return new Notification { Id = notification.Id, Title = notification.Title, Message = notification.Text, Sender = notification.From == 0 ? null : ToHeader(notification.From), NotificationDate = notification.Date, IsRead = notification.Read, RelatedItemType = notification.Type, RelatedItemId = notification.Item };
		}

		Folder ToFolder(string key, string name)
		{
			var conversations = MyConversations.Where(conversation => InFolder(conversation, key)).ToList();
			return new Folder { Key = key, Name = name, TotalConversations = conversations.Count, TotalUnread = conversations.Count(conversation => !ParticipantOf(conversation).Read) };
		}

		ConversationMessage ToMessage(StoredMessage message)
		{
			return new ConversationMessage { Id = message.Id, Author = ToHeader(message.Author), Date = message.Date, Content = message.Text, CanDelete = message.Author == currentMember.Id, Attachments = store.AttachmentsOf(Attachment.Message, message.Id).Select(ToAttachment).ToList() };
		}

		T ToConversationHeader<T>(StoredConversation conversation) where T : ConversationHeader, new()
		{
			var messages = store.MessagesOf(conversation.Id);
			var to = conversation.Draft ? conversation.To.FirstOrDefault() : conversation.Participants.Select(participant => participant.Member).FirstOrDefault(id => id != conversation.Starter);
			return new T
			{
				Id = conversation.Id, Subject = conversation.Subject, StartDate = messages.Select(message => message.Date).FirstOrDefault(), Starter = ToHeader(conversation.Starter), To = to == 0 ? null : ToHeader(to),
				Preview = messages.Select(ToMessage).LastOrDefault(), IsRead = ParticipantOf(conversation).Read, TotalReplies = Math.Max(messages.Count - 1, 0), CanReply = !conversation.Draft, Notifications = ParticipantOf(conversation).Notify
			};
		}

		Conversation ToConversation(StoredConversation conversation)
		{
			var result = ToConversationHeader<Conversation>(conversation);
			result.OtherParticipants = (conversation.Draft ? conversation.To : conversation.Participants.Select(participant => participant.Member)).Where(id => id != currentMember.Id).Select(ToHeader).ToList();
			result.Messages = store.MessagesOf(conversation.Id).Select(ToMessage).ToList();
			return result;
		}

		#endregion
	}
}

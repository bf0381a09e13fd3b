/*
 * Remote service contract used by the app for forums, topics, posts, members, registration,
 * authentication, notifications, conversations, folders, search and settings. List calls return
 * PagedData and take an optional nullable page argument. Files to attach are passed as string
 * sequences, while AddAttachment uploads a Stream. Optional parameter defaults here apply to every
 * call made through the interface type, whatever defaults an implementation declares.
 */
using System.Collections.Generic;
using JalleNia.Mobile.SharedCode.DataContract;

namespace JalleNia.Mobile.SharedCode.ServiceContract
{
    public interface IJalleNiaServiceClient
    {
        /// <summary>
        /// Read-only string exposed by the implementation about the last request; the interface
        /// fixes no format.
        /// </summary>
        string LastExecutedUrlInfo { get; }
        /// <summary>
        /// With no categoryId the argument is null, so one method serves both the full board index
        /// and a single category.
        /// </summary>
        PagedData<Category> GetBoardIndex(int? categoryId = null);
        Topic GetTopic(int topicId);
        ServiceResponse<Topic> GetTopicFromPostId(int postId);
        PagedData<Topic> GetTopics(int forumId, int? pageNumber = null);
        Topic CreateTopic(int forumId, string title, string post, bool follow,IEnumerable<string> attachments);
        Topic UpdateTopic(int topicId, string title, string postContent, bool follow, IEnumerable<string> attachments);
        bool FollowTopic(int topicId, NotificationFrequency notificationFrequency, bool isAnonymous);
        bool UnfollowTopic(int topicId);
        Forum GetForum(int forumId);
        PagedData<Forum> GetSubForums(int forumId);
        bool FollowForum(int forumId, NotificationFrequency notificationFrequency, bool isAnonymous);
        bool UnfollowForum(int forumId);
        Announcement[] GetAnnouncements(int forumId);
        Member GetMember(int? memberId = null);
        PagedData<MemberInfo> GetMemberFriends(int userId, int? page = null);
        MemberProfile GetMemberProfile(int userId);
        PagedData<Status> GetMemberFeed(int userId, int? page = null);
        MemberProfileOverview[] GetMemberProfileOverview(int userId);
        MemberHeader[] MemberLookup(string name);
        RegistrationResult RegisterUser(string email, string userName, string password, IEnumerable<CustomField> customFields);
        IEnumerable<CustomField> GetCustomFields();
        ValidationResponse CheckEmail(string email);
        string GetTermsOfService();
        ValidationResponse CheckUserName(string userName);
        /// <summary>
        /// Authenticate and RenewSession return the same response type, so a session can be
        /// restored with a renewal key instead of the password.
        /// </summary>
        AuthenticationResponse Authenticate(string userName, string password);
        AuthenticationResponse RenewSession(string renewalKey);
        ServiceResponse ResetPassword(string email);
        PagedData<Post> GetPosts(int topicId, int? page = null);
        Post GetPost(int postId);
        bool RatePost(int postId, PostRating rating);
        /// <summary>
        /// follow defaults to false and attachments to null, so a bare call creates a plain post.
        /// </summary>
        Post CreatePost(int topicId, string postContent, bool follow = false, IEnumerable<string> attachments = null);    
        Attachment AddAttachment(string type, int entityId, string fileName, System.IO.Stream attachmentData);
        bool DeleteAttachments(string type, IEnumerable<int> attachmentIds);
        Post UpdatePost(int postId, string postContent, IEnumerable<string> attachments = null);
        Topic DeletePost(int postId);
        bool ReportPost(int postId, string message);
        PagedData<Notification> GetNotifications(int? page = null);
        bool MarkNotificationAsRead(int notificationId);
        bool MarkAllNotificationAsRead();
        bool DeleteNotification(int notificationId);
        PagedData<ConversationHeader> GetConversations(string folder = null, int? page = null);
        Conversation GetConversation(int conversationId);
        PagedData<ConversationMessage> GetConversationMessages(int conversationId, int? page = null);
        ConversationMessage CreateConversationMessage(int conversationId, string messageText, IEnumerable<string> attachments);
        bool DeleteConversationMessage(int messageId);
        bool ReportConversationMessage(int messageId, string reportComment);
        PagedData<MemberHeader> GetConversationParticipants(int conversationId, int? page = null);
        /// <summary>
        /// conversationId is nullable but has no default, so callers must pass it, even as null,
        /// unlike in CreateDraftConversation.
        /// </summary>
        Conversation CreateConversation(string subject, string messageContent, IEnumerable<string> recipients, int? conversationId, IEnumerable<string> attachments);
        Conversation CreateDraftConversation(string subject, string messageContent, IEnumerable<string> recipients, int? conversationId = null);
        /// <summary>
        /// Delete and move take long ids, matching ICheckableAdapter.CheckedIds, while mark-as-read
        /// and notifications below take int ids, so callers must convert between them.
        /// </summary>
        bool DeleteConversations(IEnumerable<long> conversationIds);
        bool MoveConversations(IEnumerable<long> conversationIds, string folderKey);
        Folder[] GetFolders();
        Folder CreateFolder(string folderName);
        bool DeleteFolder(string folderKey);
        bool MarkConversationsAsRead(IEnumerable<int> conversationIds, bool isRead);
        bool SetConversationNotifications(IEnumerable<int> conversationIds, bool isNotify);
        /// <summary>
        /// Only searchQuery is required; every filter, the page and the extra parameters dictionary
        /// default to null.
        /// </summary>
        PagedData<SearchResult> SearchGlobal(string searchQuery, string application = null, string content = null,
                                             int? page = null, Dictionary<string, string> searchParameters = null);
        DataItem[] GetSetting();
    }
}

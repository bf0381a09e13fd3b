/*
 * Wraps a REST forum and community service so callers get typed objects instead of raw envelopes.
 * Each public method builds a dictionary of URL or body parameters and passes it to a helper such
 * as Execute, ExecutePaged or ExecuteAction. Those helpers send the request through
 * ExecuteInternal, which adds the session id, retries while the server reports session or
 * renewal-key expiry, hands push notifications to a callback and turns any other failure into an
 * exception. The session keys are static and shared by every instance in the process. A lock and a
 * manual-reset event make sure only one thread renews them while the others wait. The
 * registration, password, terms and login calls go to the REST client directly, so they carry no
 * session id and are never retried.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.Rest;

namespace JalleNia.Mobile.SharedCode.ServiceContract.Impl
{
    public class JalleNiaServiceClient : IJalleNiaServiceClient
    {
        #region Fields

        /// <summary>
        /// Static lock shared by all instances. It guards the first creation of the session keys
        /// and each renewal, so two threads never renew at the same time.
        /// </summary>
        private static readonly object syncObj = new object();
        /// <summary>
        /// Starts signalled, so requests run freely. A renewing thread resets it and sets it again
        /// in a finally block; other threads block on it while a renewal is in progress.
        /// </summary>
        private static readonly ManualResetEvent renewalWaitHandler = new ManualResetEvent(true);
        /// <summary>
        /// Max retries when session errors are encountered
        /// </summary>
        private const int MaxRetries = 5;
        /// <summary>
        /// Key of the URL parameter that SetSessionParams writes into every request that goes
        /// through ExecuteInternal.
        /// </summary>
        private const string SessionIdParamKey = "SessionId";
        /// <summary>
        /// Session id sent in place of the real one when IsUseDevSession is true.
        /// </summary>
        private const string DevSessionId = "IAMWORKINGHERE";
        private const string ModuleForums = "Forums";
        private const string ModuleCore = "core";
        /// <summary>
        /// Key under which attachment names are added to body or URL parameters. Each caller adds
        /// it only when the sequence has at least one element.
        /// </summary>
        private const string ParameterNameAttachments = "attachments";
        private readonly RestClient restClient;
        /// <summary>
        /// Static, so every client instance shares one set of keys. It is volatile because another
        /// thread may replace the whole object during renewal and readers must see the new
        /// reference. It is null until SetSessionParams first fills it.
        /// </summary>
        private volatile static SessionKeys sessionKeys;
        /// <summary>
        /// Called with a null response when no keys exist yet, and with the failing response when
        /// the session cannot be renewed by key. It returns the keys to use from then on; a null
        /// result makes the next request throw.
        /// </summary>
        private readonly Func<ServiceResponse, IJalleNiaServiceClient, SessionKeys> authorizationCallback;
        /// <summary>
        /// Receives the push notifications attached to any successful response that passed through
        /// ExecuteInternal.
        /// </summary>
        private readonly Action<IEnumerable<DataItem>> pushNotificationsCallback;
        private Action<string> logger;

        #endregion

        /// <summary>
        /// Static and settable from outside; this class never assigns it.
        /// </summary>
        public static IJalleNiaServiceClientFactory Factory { get; set; }

        /// <summary>
        /// Returns whatever URL the REST client recorded last. Under concurrent use it may belong
        /// to another thread's request.
        /// </summary>
        public string LastExecutedUrlInfo
        {
            get
            {
                return restClient.LastExecutedUrl;
            }
        }

        /// <summary>
        /// The constructor copies Logger while the backing field is still null. The REST client
        /// therefore only gets a logger once this setter is called.
        /// </summary>
        public Action<string> Logger
        {
            get
            {
                return logger;
            }
            set
            {
                // The field is updated first so that the getter and the REST client agree
                // afterwards.
                logger = value;
                if (restClient != null)
                    restClient.logger = logger;
            }
        }

        /// <summary>
        /// When true, SetSessionParams uses the dev session id for every request and never calls
        /// the authorization callback.
        /// </summary>
        public bool IsUseDevSession { get; set; }

        /// <summary>
        /// Builds clients that use the dev session and have no authorization or push callbacks.
        /// With this factory, a renewal path that reaches the authorization callback would invoke a
        /// null delegate.
        /// </summary>
        private class DebugServiceFactory : IJalleNiaServiceClientFactory
        {
            #region Implementation of IJalleNiaServiceClientFactory

            public IJalleNiaServiceClient Create()
            {
                return new JalleNiaServiceClient("http://www.forum.example/", null, null) { IsUseDevSession = true };
            }


            #endregion

            #region Implementation of IJalleNiaServiceClientFactory

            public event EventHandler<PushNotificationEventArgs> PushNotificationsChanged;


            #endregion
        }

        #region Ctor

        /// <summary>
        /// Takes no session keys, because they live in the static field and are fetched lazily on
        /// the first request.
        /// </summary>
        public JalleNiaServiceClient(string serviceUrl, Func<ServiceResponse, IJalleNiaServiceClient, SessionKeys> authorizationCallback, Action<IEnumerable<DataItem>> pushNotificationsCallback)
        {
            restClient = new RestClient(serviceUrl) { logger = Logger };
            this.authorizationCallback = authorizationCallback;
            this.pushNotificationsCallback = pushNotificationsCallback;
        }



        #endregion

        #region IRestClient methods

        /// <summary>
        /// Passing null for the parameters is fine: ExecutePaged replaces null with an empty
        /// dictionary, which then receives the session id.
        /// </summary>
        public PagedData<Category> GetBoardIndex(int? categoryId = null)
        {
            return ExecutePaged<Category>(ModuleForums, "all", categoryId == null ? null : new Dictionary<string, object> { { "categoryId", categoryId.Value } });
        }

        public Topic GetTopic(int topicId)
        {
            // The id is formatted with the invariant culture, so the digits carry no
            // culture-specific characters.
            return Execute<Topic>(ModuleForums, "topic", new Dictionary<string, object> { { "topicId", topicId.ToString(CultureInfo.InvariantCulture) } });
        }
        /// <summary>
        /// Unlike GetTopic, this returns the whole envelope, including paging and push data. A
        /// failed call still throws from ExecuteInternal rather than coming back with Success
        /// false.
        /// </summary>
        public ServiceResponse<Topic> GetTopicFromPostId(int postId)
        {
            return ExecuteActionRaw<Topic>(ModuleForums, "topic", new Dictionary<string, object> {{"startFromPostId", postId.ToString(CultureInfo.InvariantCulture)}}, null, "GET");
        }
        
        
        
        /// <summary>
        /// The optional page value travels as the "start" parameter and is left out when null, so
        /// the server's default applies.
        /// </summary>
        public PagedData<Topic> GetTopics(int forumId, int? pageNumber = null)
        {
            var param = new Dictionary<string, object> { { "forumId", forumId.ToString(CultureInfo.InvariantCulture) } };
            if (pageNumber != null)
                param.Add("start", pageNumber.Value.ToString(CultureInfo.InvariantCulture));
            return ExecutePaged<Topic>(ModuleForums, "forum/getTopics", param);
        }

        /// <summary>
        /// Values travel as body parameters and the URL dictionary starts null. ExecuteAction
        /// replaces it with an empty one so the session id has somewhere to go.
        /// </summary>
        public Topic CreateTopic(int forumId, string title, string post, bool follow, IEnumerable<string> attachments)
        {
            Dictionary<string, object> bodyParams = new Dictionary<string, object>
                                                        {
                                                            {"forumId", forumId},
                                                            {"title", title},
                                                            {"postContent", post},
                                                            {"follow", follow},
                                                        };
            if (attachments != null && attachments.Any())
                bodyParams.Add(ParameterNameAttachments, attachments);
            return ExecuteAction<Topic>(ModuleForums, "topic/newTopic", null, bodyParams);
        }

        /// <summary>
        /// Same body shape as CreateTopic, but keyed by topicId and sent with PUT.
        /// </summary>
        public Topic UpdateTopic(int topicId, string title, string postContent, bool follow, IEnumerable<string> attachments)
        {
            Dictionary<string, object> bodyParams = new Dictionary<string, object>
                                                        {
                                                            {"topicId", topicId},
                                                            {"title", title},
                                                            {"postContent", postContent},
                                                            {"follow", follow},
                                                        };
            if (attachments != null && attachments.Any())
                bodyParams.Add(ParameterNameAttachments, attachments);
            return ExecuteAction<Topic>(ModuleForums, "topic/editTopic", null, bodyParams, "PUT");
        }

        /// <summary>
        /// Every failure throws inside ExecuteInternal, so this returns true or throws; it never
        /// returns false. The same holds for the other methods here that return response.Success
        /// through ExecuteAction.
        /// </summary>
        public bool FollowTopic(int topicId, NotificationFrequency notificationFrequency, bool isAnonymous)
        {
            ServiceResponse response = ExecuteAction(ModuleForums, "topic/followTopic",
                new Dictionary<string, object>
                    {
                        { "topicId", topicId.ToString(CultureInfo.InvariantCulture) }, 
                        { "notify", notificationFrequency.ToString().ToLowerInvariant()},
                        { "anonymous", isAnonymous}
                    });

            return response.Success;
        }

        public bool UnfollowTopic(int topicId)
        {
            ServiceResponse response = ExecuteAction(ModuleForums, "topic/unfollowTopic",
                new Dictionary<string, object>
                    {
                        { "topicId", topicId.ToString(CultureInfo.InvariantCulture) }
                    });

            return response.Success;
        }

        /// <summary>
        /// Fetches one forum with a GET that has forumId in the URL.
        /// </summary>
        public Forum GetForum(int forumId)
        {
            return Execute<Forum>(ModuleForums, "forum", new Dictionary<string, object> { { "forumId", forumId.ToString(CultureInfo.InvariantCulture) } });
        }

        public PagedData<Forum> GetSubForums(int forumId)
        {
            return ExecutePaged<Forum>(ModuleForums, "forum/getSubForums", new Dictionary<string, object> { { "forumId", forumId.ToString(CultureInfo.InvariantCulture) } });
        }

        /// <summary>
        /// Here the notify value is the enum name exactly as ToString returns it, with no case
        /// change.
        /// </summary>
        public bool FollowForum(int forumId, NotificationFrequency notificationFrequency, bool isAnonymous)
        {
            ServiceResponse response = ExecuteAction(ModuleForums, "forum/followForum",
                new Dictionary<string, object>
                    {
                        { "forumId", forumId.ToString(CultureInfo.InvariantCulture) }, 
                        { "notify", notificationFrequency.ToString() },
                        { "anonymous", isAnonymous}
                    });

            return response.Success;
        }

        public bool UnfollowForum(int forumId)
        {
            ServiceResponse response = ExecuteAction(ModuleForums, "forum/unfollowForum",
                                                     new Dictionary<string, object>
                                                         {
                                                             {"forumId", forumId.ToString(CultureInfo.InvariantCulture)}
                                                         });
            return response.Success;
        }

        #region From my extension

        /// <summary>
        /// With no id, only the session id is sent. The id is formatted with the current culture
        /// through Nullable's ToString.
        /// </summary>
        public Member GetMember(int? memberId = null)
        {
            var param = new Dictionary<string, object>();
            if (memberId != null)
                param.Add("userId", memberId.ToString());

            return Execute<Member>("Users", "user", param);
        }

        #endregion

        /// <summary>
        /// Goes straight to the REST client, so it skips ExecuteInternal: no session id, no retry
        /// and no exception. The caller receives the envelope and must check Success itself.
        /// </summary>
        public ServiceResponse ResetPassword(string email)
        {
            return restClient.Execute<ServiceResponse<RegistrationResult>>(ModuleCore, "password",
                                                                     null,
                                                                     new Dictionary<string, object>
                                                                         {
                                                                             {"email", email}
                                                                         }, null, null, "POST");
        }

        #endregion

        /// <summary>
        /// A null page leaves out "start"; otherwise the value is sent as text in the invariant
        /// culture.
        /// </summary>
        public PagedData<Post> GetPosts(int topicId, int? page = null)
        {
            Dictionary<string, object> param = new Dictionary<string, object>
            {
                { "topicId", topicId.ToString(CultureInfo.InvariantCulture) }
            };

            if (page != null)
                param.Add("start", page.Value.ToString(CultureInfo.InvariantCulture));

            return ExecutePaged<Post>(ModuleForums, "topic/getPosts", param);
        }

        public Post GetPost(int postId)
        {
            var param = new Dictionary<string, object> { { "postId", postId.ToString() } };
            return Execute<Post>(ModuleForums, "post", param);
        }

        /// <summary>
        /// The stream is posted as the request content under a multipart/form-data Content-Type
        /// header. Type, id and file name go in the URL parameters.
        /// </summary>
        public Attachment AddAttachment(string type, int entityId, string fileName, Stream attachmentData)
        {
            return ExecuteActionStreamed<Attachment>(ModuleCore, "attach", new Dictionary<string, object>
                {
                    {"type", type}, 
                    {"id", entityId}, 
                    {"fileName", fileName} 
                }, attachmentData);
        }

        /// <summary>
        /// The whole id sequence is stored as one parameter value. How it is written into the URL
        /// depends on the REST client.
        /// </summary>
        public bool DeleteAttachments(string type, IEnumerable<int> attachmentIds)
        {
            ServiceResponse result = ExecuteAction(ModuleCore, "attach/delete", new Dictionary<string, object>
                {
                    {"type", type}, 
                    {"attachmentId", attachmentIds}
                }, null, "DELETE");

            return result.Success;
        }

        /// <summary>
        /// The post id is sent as a string here, while CreatePost sends topicId as an int.
        /// </summary>
        public Post UpdatePost(int postId, string postContent, IEnumerable<string> attachments = null)
        {
            Dictionary<string, object> bodyParams = new Dictionary<string, object>
                                                        {
                                                            {"postId", postId.ToString(CultureInfo.InvariantCulture)},
                                                            {"postContent", postContent},
                                                        };
            if (attachments != null && attachments.Any())
                bodyParams.Add(ParameterNameAttachments, attachments);
            return ExecuteAction<Post>(ModuleForums, "post/editPost", null, bodyParams, "PUT");
        }

        /// <summary>
        /// The server answers a deleted post with the topic it belonged to, which is returned.
        /// </summary>
        public Topic DeletePost(int postId)
        {
            return ExecuteAction<Topic>(ModuleForums, "post/deletePost", new Dictionary<string, object>
                                                                                      {
                                                                                          {"postId", postId.ToString()}
                                                                                      },
                                       null, "DELETE");
        }

        /// <summary>
        /// Reports a post
        /// </summary>
        public bool ReportPost(int postId, string message)
        {
           // Post id and message go in URL parameters on a POST.
           ServiceResponse response = ExecuteAction(ModuleForums,
                                "post/reportPost",
                                new Dictionary<string, object>
                                    {
                                        {"postId", postId.ToString()},
                                        {"message", message}
                                    });
            return response.Success;
        }

        /// <summary>
        /// Rates a post
        /// </summary>
        public bool RatePost(int postId, PostRating rating)
        {
            // The rating is sent as its enum name under the "type" key.
            ServiceResponse response = ExecuteAction(ModuleForums,
                                "post/ratePost",
                                new Dictionary<string, object>
                                    {
                                        {"postId", postId.ToString()},
                                        {"type", rating.ToString()}
                                    });
            return response.Success;
        }

        /// <summary>
        /// The reply endpoint returns a whole topic rather than a post.
        /// </summary>
        public Post CreatePost(int topicId, string postContent, bool follow = false, IEnumerable<string> attachments = null)
        {
            Dictionary<string, object> bodyParams = new Dictionary<string, object>
                                                        {
                                                            {"topicId", topicId},
                                                            {"postContent", postContent},
                                                            {"follow", follow},
                                                        };
            if (attachments != null && attachments.Any())
                bodyParams.Add(ParameterNameAttachments, attachments);
            Topic result = ExecuteAction<Topic>(ModuleForums, "post/addReply", null, bodyParams);
            // Single throws if the returned topic holds no post or more than one, so the endpoint
            // is expected to send back exactly the new reply.
            return result.Posts.Single();
        }

        #region Members

        /// <summary>
        /// Returns an array of overview entries for one user, fetched with a GET.
        /// </summary>
        public MemberProfileOverview[] GetMemberProfileOverview(int userId)
        {
            return Execute<MemberProfileOverview[]>("users", "profile/overview", new Dictionary<string, object>
                                                                                     {
                                                                                         {"userId", userId},
                                                                                     });
        }

        /// <summary>
        /// Sends the name as given; the server returns matching member headers.
        /// </summary>
        public MemberHeader[] MemberLookup(string name)
        {
            return Execute<MemberHeader[]>("users", "user/lookup",
                                            new Dictionary<string, object> {{"name", name}});
        }

        #endregion

        #region Registration

        /// <summary>
        /// Registration bypasses ExecuteInternal, so it runs without a session and is never
        /// retried.
        /// </summary>
        public RegistrationResult RegisterUser(string email, string userName, string password, IEnumerable<CustomField> customFields)
        {
            var urlParams = new Dictionary<string, object>
                                                        {
                                                            {"email", email},
                                                            {"username", Convert.ToBase64String(Encoding.UTF8.GetBytes(userName))},
                                                            {"password", Convert.ToBase64String(Encoding.UTF8.GetBytes(password))},
                                                        };
            if (customFields != null)
            {
                // Custom fields go into the same dictionary with Add. A field whose key repeats
                // email, username, password or another field throws ArgumentException before
                // anything is sent.
                foreach (var customField in customFields)
                    urlParams.Add(customField.Key, customField.Value);
            }

            var serviceResponse = restClient.Execute<ServiceResponse<RegistrationResult>>(ModuleCore, "registration",
                                                                          null, urlParams, null,
                                                                          null, "POST");
            // Copies the envelope's success flag into the result, so callers can read it from the
            // returned data alone; a refusal without data gives a result with the error's message.
            if (serviceResponse.Data == null)
                serviceResponse.Data = new RegistrationResult { Message = serviceResponse.Error != null ? serviceResponse.Error.ErrorMessage : null };
            serviceResponse.Data.Success = serviceResponse.Success;
            return serviceResponse.Data;
        }

        /// <summary>
        /// Unlike the other registration calls, a failure here throws the mapped service exception
        /// instead of returning a status.
        /// </summary>
        public IEnumerable<CustomField> GetCustomFields()
        {
            var result = restClient.Execute<ServiceResponse<CustomField[]>>(ModuleCore, "registration/fields", null, null, null, null, "POST");
            if (!result.Success)
                throw CreateExceptionFromServiceResponse(result, restClient.LastExecutedUrl);

            return result.Data;
        }

        /// <summary>
        /// Failure is not thrown. It is turned into an invalid ValidationResponse that carries the
        /// server's reason.
        /// </summary>
        public ValidationResponse CheckEmail(string email)
        {
            var result = restClient.Execute<ServiceResponse>(ModuleCore, "registration/checkEmail",
                                                                          new Dictionary<string, object> { { "email", email } },
                                                                          null, null, null, "GET");
            return CreateValidationResponse(result);
        }

        /// <summary>
        /// Returns the data as is, so a failed call gives null rather than an exception.
        /// </summary>
        public string GetTermsOfService()
        {
            var result = restClient.Execute<ServiceResponse<string>>(ModuleCore, "registration/tos", null, null, null, null, "GET");
            return result.Data;
        }

        /// <summary>
        /// Works like CheckEmail, with the name sent under "username".
        /// </summary>
        public ValidationResponse CheckUserName(string userName)
        {
            var result = restClient.Execute<ServiceResponse>(ModuleCore, "registration/checkUsername",
                                                                          new Dictionary<string, object>
                                                                              {
                                                                                  {"username", userName}
                                                                              },
                                                                          null, null, null, "GET");
            return CreateValidationResponse(result);
        }

        /// <summary>
        /// Copies the success flag into IsValid. For an invalid result with an error, it prefers a
        /// non-blank error message and otherwise falls back to the error code. A failure with no
        /// error object leaves ErrorMessage unset.
        /// </summary>
        private static ValidationResponse CreateValidationResponse(ServiceResponse response)
        {
            ValidationResponse validationResponse = new ValidationResponse
                                                        {
                                                            IsValid = response.Success,
                                                        };
            if (!validationResponse.IsValid && response.Error != null)
            {
                validationResponse.ErrorMessage = !String.IsNullOrWhiteSpace(response.Error.ErrorMessage)
                                                      ? response.Error.ErrorMessage
                                                      : response.Error.ErrorCode;
            }
            return validationResponse;
        }

        #endregion

        #region Session

        /// <summary>
        /// Credentials go in USER and PASSWORD request headers, Base64 over UTF-8, rather than in
        /// the URL.
        /// </summary>
        public AuthenticationResponse Authenticate(string userName, string password)
        {
            // Goes straight to the REST client, because this call creates a session and must not
            // have one added.
            return restClient.Execute<AuthenticationResponse>(ModuleCore, "authenticate", null, null,
                                                        new Dictionary<string, string>
                                                            {
                                                                {"USER", Convert.ToBase64String(Encoding.UTF8.GetBytes(userName))}, 
                                                                {"PASSWORD", Convert.ToBase64String(Encoding.UTF8.GetBytes(password))}
                                                            }, null, "GET");

        }

        /// <summary>
        /// Called from ExecuteInternal while the renewal lock is held. It goes directly to the REST
        /// client because a route through ExecuteInternal would add the expired session id and
        /// could try to renew again.
        /// </summary>
        public AuthenticationResponse RenewSession(string renewalKey)
        {
            return restClient.Execute<AuthenticationResponse>(ModuleCore, "authenticate", new Dictionary<string, object>
             {
                 {"RenewalKey", renewalKey}
             }, null, null, null, "GET");
        }

        #endregion

        #region Profile

        /// <summary>
        /// Loads one user's full profile with a GET.
        /// </summary>
        public MemberProfile GetMemberProfile(int userId)
        {
            return Execute<MemberProfile>("users", "profile", new Dictionary<string, object> { { "userId", userId } });
        }
        
        #endregion

        #region Feeds

        /// <summary>
        /// Page numbers use Nullable's ToString, so they follow the current culture.
        /// </summary>
        public PagedData<Status> GetMemberFeed(int userId, int? page = null)
        {
            var urlParams = new Dictionary<string, object>
                                {
                                    {"userId", userId}
                                };
            if (page != null)
                urlParams.Add("start", page.ToString());

            return ExecutePaged<Status>("users", "profile/status", urlParams);
        }



        #endregion

        #region Notifications

        /// <summary>
        /// With no page, only the session id is sent.
        /// </summary>
        public PagedData<Notification> GetNotifications(int? page)
        {
            var urlParameters = new Dictionary<string, object>();
            if(page != null)
                urlParameters.Add("start", page.Value.ToString());

            return ExecutePaged<Notification>("users", "notifications", urlParameters);
        }

        /// <summary>
        /// The id goes in the body of a PUT, not in the URL.
        /// </summary>
        public bool MarkNotificationAsRead(int notificationId)
        {
            var result = ExecuteAction("Users", "notifications/markRead", null, new Dictionary<string, object>
                                                                                     {
                                                                                         {"notificationId", notificationId}
                                                                                     },
                                       "PUT");
            return result.Success;
        }

        /// <summary>
        /// Both parameter dictionaries are null. ExecuteAction creates the URL one for the session
        /// id.
        /// </summary>
        public bool MarkAllNotificationAsRead()
        {
            var response = ExecuteAction("Users", "notifications/markAllRead", null, null, "PUT");
            return response.Success;
        }

        /// <summary>
        /// The id goes in the URL of a DELETE.
        /// </summary>
        public bool DeleteNotification(int notificationId)
        {
            var result = ExecuteAction("Users", "notifications/deleteNotification", new Dictionary<string, object> { { "notificationId", notificationId } }, null, "DELETE");
            return result.Success;
        }

        #endregion

        #region Messenger

        /// <summary>
        /// A blank or whitespace folder name is left out, so the server uses its default folder.
        /// </summary>
        public PagedData<ConversationHeader> GetConversations(string folder = null, int? page = null)
        {
            var urlParameters = new Dictionary<string, object>();
            if (!string.IsNullOrWhiteSpace(folder))
                urlParameters.Add("folder", folder);
            if (page != null)
                urlParameters.Add("start", page.Value.ToString());

            return ExecutePaged<ConversationHeader>("users", "messenger", urlParameters);
        }

        public PagedData<ConversationMessage> GetConversationMessages(int conversationId, int? page = null)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"conversationId", conversationId}
                                    };
            if (page != null)
                urlParameters.Add("start", page.Value.ToString());

            return ExecutePaged<ConversationMessage>("users", "messenger/getMessages", urlParameters);
        }

        /// <summary>
        /// Attachments are added only when there is at least one. Count() may enumerate the whole
        /// sequence to decide this.
        /// </summary>
        public ConversationMessage CreateConversationMessage(int conversationId, string messageText, IEnumerable<string> attachments)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"conversationId", conversationId},
                                        {"messageContent", messageText}
                                    };
            if (attachments != null && attachments.Count() != 0)
                urlParameters.Add(ParameterNameAttachments, attachments);

            return ExecuteAction<ConversationMessage>("users", "messenger/addReply",
                                                            null, urlParameters);
        }

        /// <summary>
        /// The id goes in the body of a DELETE.
        /// </summary>
        public bool DeleteConversationMessage(int messageId)
        {
            ServiceResponse result = ExecuteAction("users", "messenger/deleteMessage", null,
                                       new Dictionary<string, object> { { "messageId", messageId } }, "DELETE");
            return result.Success;
        }

        /// <summary>
        /// Message id and comment go in the body of a PUT.
        /// </summary>
        public bool ReportConversationMessage(int messageId, string reportComment)
        {
            ServiceResponse result = ExecuteAction("users", "messenger/reportMessage", null,
                                       new Dictionary<string, object>
                                           {
                                               { "messageId", messageId },
                                               { "reportContent", reportComment }
                                           }, "PUT");
            return result.Success;
        }

        /// <summary>
        /// Lists one page of the conversation's participants.
        /// </summary>
        public PagedData<MemberHeader> GetConversationParticipants(int conversationId, int? page = null)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"conversationId", conversationId}
                                    };
            if (page != null)
                urlParameters.Add("start", page.Value.ToString());

            return ExecutePaged<MemberHeader>("users", "messenger/getParticipants", urlParameters);
        }

        /// <summary>
        /// Recipients are stored as one sequence under "users". Giving a conversationId sends the
        /// message into that existing conversation.
        /// </summary>
        public Conversation CreateConversation(string subject, string messageContent, IEnumerable<string> recipients, int? conversationId, IEnumerable<string> attachments)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"subject", subject},
                                        {"messageContent", messageContent},
                                        {"users", recipients},
                                    };
            if(conversationId != null)          
                urlParameters.Add("conversationId", conversationId.Value);

            if (attachments != null && attachments.Any())
                urlParameters.Add(ParameterNameAttachments, attachments);
            

            return ExecuteAction<Conversation>("users", "messenger/sendConversation", null, urlParameters);
        }

        /// <summary>
        /// Same endpoint as CreateConversation, with "save" set to 1 and no attachments.
        /// </summary>
        public Conversation CreateDraftConversation(string subject, string messageContent, IEnumerable<string> recipients, int? conversationId)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"subject", subject},
                                        {"messageContent", messageContent},
                                        {"users", recipients},
                                        {"save", 1},
                                    };
            if (conversationId != null)
                urlParameters.Add("conversationId", conversationId.Value);
            
            return ExecuteAction<Conversation>("users", "messenger/sendConversation", null, urlParameters);
        }

        /// <summary>
        /// All ids go as one URL value on a DELETE.
        /// </summary>
        public bool DeleteConversations(IEnumerable<long> conversationIds)
        {
            var result = ExecuteAction("users", "messenger/deleteConversation",
                                       new Dictionary<string, object> {{"conversationId", conversationIds}}, null, "DELETE");
            return result.Success;
        }

        /// <summary>
        /// Ids and target folder key go in the body of a PUT.
        /// </summary>
        public bool MoveConversations(IEnumerable<long> conversationIds, string folderKey)
        {
            var result = ExecuteAction("users", "messenger/moveConversation", null, new Dictionary<string, object>
                                                                                        {
                                                                                            {"conversationId", conversationIds},
                                                                                            {"folderKey", folderKey}
                                                                                        }, "PUT");
            return result.Success;
        }
                
        /// <summary>
        /// Fetches a single conversation by id with a GET.
        /// </summary>
        public Conversation GetConversation(int conversationId)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"conversationId", conversationId}
                                    };
            return Execute<Conversation>("users", "messenger/getConversation", urlParameters);
        }

        /// <summary>
        /// Sends no parameters of its own; Execute supplies a dictionary for the session id.
        /// </summary>
        public Folder[] GetFolders()
        {
            return Execute<Folder[]>("users", "messenger/getFolders");
        }

        /// <summary>
        /// The folder name goes in the URL parameters of a POST, and the created folder is
        /// returned.
        /// </summary>
        public Folder CreateFolder(string folderName)
        {
            return ExecuteAction<Folder>("users", "messenger/addFolder", new Dictionary<string, object> {{"name", folderName}});
        }

        /// <summary>
        /// The folder key is sent under "folder" on a DELETE.
        /// </summary>
        public bool DeleteFolder(string folderKey)
        {
            var result = ExecuteAction("users", "messenger/deleteFolder", new Dictionary<string, object>
                                                                              {
                                                                                  {"folder", folderKey}
                                                                              }, null, "DELETE");
            return result.Success;
        }

        /// <summary>
        /// The flag is sent as 1 or 0, not true or false. The same applies in
        /// SetConversationNotifications.
        /// </summary>
        public bool MarkConversationsAsRead(IEnumerable<int> conversationIds, bool isRead)
        {
            var result = ExecuteAction("users", "messenger/markRead", null, new Dictionary<string, object>
                                                                                {
                                                                                    {"conversationId", conversationIds},
                                                                                    {"read", isRead? 1 : 0}
                                                                                }, "PUT");
            return result.Success;
        }

        public bool SetConversationNotifications(IEnumerable<int> conversationIds, bool isNotify)
        {
            var result = ExecuteAction("users", "messenger/notifications", null, new Dictionary<string, object>
                                                                                     {
                                                                                         {"conversationId", conversationIds},
                                                                                         {"notify", isNotify ? 1 : 0}
                                                                                     }, "PUT");
            return result.Success;
        }

        #endregion

        #region Search

        /// <summary>
        /// Keywords and page are added only when given. The extra search parameters are then added
        /// with Add, so a key of "keywords" or "start" that is already present throws
        /// ArgumentException.
        /// </summary>
        public PagedData<SearchResult> SearchGlobal(string searchQuery, string application = null, string content = null, int? page = null, Dictionary<string, string> searchParameters = null)
        {
            var urlParameters = new Dictionary<string, object>();
            if (!string.IsNullOrWhiteSpace(searchQuery))
                urlParameters.Add("keywords", searchQuery);
            if(page != null)
                urlParameters.Add("start", page.Value.ToString(CultureInfo.InvariantCulture));
            if (searchParameters != null)
            {
                foreach (KeyValuePair<string, string> searchParameter in searchParameters)
                    urlParameters.Add(searchParameter.Key, searchParameter.Value);
            }

            // The section is the application name, with the content type appended after a slash
            // when it is not blank. For example, "forums" and "topics" give "forums/topics". A
            // null application with blank content leaves the section null.
            string url = application;
            if (!string.IsNullOrWhiteSpace(content))
                url = string.Format(@"{0}/{1}", url, content);

            return ExecutePaged<SearchResult>("search", url, urlParameters);
        }

        #endregion

        #region Settings

        /// <summary>
        /// Reads the settings list with a GET and only the session id as parameter.
        /// </summary>
        public DataItem[] GetSetting()
        {
            return Execute<DataItem[]>(ModuleCore, "cache/settings");
        }

        #endregion

        #region Announcements

        /// <summary>
        /// Returns the forum's announcements as a plain array, without paging.
        /// </summary>
        public Announcement[] GetAnnouncements(int forumId)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"forumId", forumId}
                                    };
            return Execute<Announcement[]>("forums", "forum/getAnnouncements", urlParameters);
        }

        #endregion

        /// <summary>
        /// Pages through a user's friends; the page value uses the current culture.
        /// </summary>
        public PagedData<MemberInfo> GetMemberFriends(int userId, int? page = null)
        {
            var urlParameters = new Dictionary<string, object>
                                    {
                                        {"userId", userId}
                                    };
            if (page != null)
                urlParameters.Add("start", page.Value.ToString());

            return ExecutePaged<MemberInfo>("users", "profile/friends", urlParameters);
        }

        #region Protected methods

        /// <summary>
        /// Sends the stream as multipart content and returns only the data part of a successful
        /// envelope.
        /// </summary>
        protected T ExecuteActionStreamed<T>(string module, string section, IDictionary<string, object> urlParameters, Stream stream, string method = "POST")
        {
            return ExecuteInternal<T, ServiceResponse<T>>(() => restClient.Execute<ServiceResponse<T>>(module, section, urlParameters, null, new Dictionary<string, string> { { "Content-Type", "multipart/form-data" } }, stream, method), urlParameters).Data;
        }

        /// <summary>
        /// The plain envelope is copied into a ServiceResponse of bool so it meets
        /// ExecuteInternal's type constraint. Data stays false and is not read.
        /// </summary>
        protected ServiceResponse ExecuteActionStreamed(string module, string section, IDictionary<string, object> urlParameters, Stream stream, string method = "POST")
        {
            return ExecuteInternal<bool, ServiceResponse<bool>>(() =>
            {
                ServiceResponse response = restClient.Execute<ServiceResponse>(module, section, urlParameters, null, new Dictionary<string, string> { { "Content-Type", "multipart/form-data" } }, stream, method);
                return new ServiceResponse<bool>
                {
                    Error = response.Error,
                    Pages = response.Pages,
                    PushNotifications = response.PushNotifications,
                    Success = response.Success,
                };
            }, urlParameters);
        }

        /// <summary>
        /// The empty dictionary is created here, not in SetSessionParams, so that the session id is
        /// written into the same object the lambda passes to the REST client.
        /// </summary>
        protected ServiceResponse<T> ExecuteActionRaw<T>(string module, string section, IDictionary<string, object> urlParameters = null, IDictionary<string, object> bodyParameters = null, string method = "POST")
        {
            if (urlParameters == null)
                urlParameters = new Dictionary<string, object>();
            return ExecuteInternal<T, ServiceResponse<T>>(() =>
                    {
                        return restClient.Execute<ServiceResponse<T>>(module, section, urlParameters, bodyParameters, null, null, method);
                    }, urlParameters);
        }

        /// <summary>
        /// Same wrapping as the streamed variant, for endpoints whose envelope carries no data.
        /// </summary>
        protected ServiceResponse ExecuteAction(string module, string section, IDictionary<string, object> urlParameters = null, IDictionary<string, object> bodyParameters = null, string method = "POST")
        {
            if (urlParameters == null)
                urlParameters = new Dictionary<string, object>();
            return ExecuteInternal<bool, ServiceResponse<bool>>(() =>
                    {
                        var response = restClient.Execute<ServiceResponse>(module, section, urlParameters, bodyParameters, null, null, method);
                        return new ServiceResponse<bool>
                                   {
                                       Error = response.Error,
                                       Pages = response.Pages,
                                       PushNotifications = response.PushNotifications,
                                       Success = response.Success,
                                   };
                    }, urlParameters);
        }

        /// <summary>
        /// Returns only Data. A successful envelope with no data gives default(T).
        /// </summary>
        protected T ExecuteAction<T>(string module, string section, IDictionary<string, object> urlParameters = null, IDictionary<string, object> bodyParameters = null, string method = "POST")
        {
            if (urlParameters == null)
                urlParameters = new Dictionary<string, object>();
            return ExecuteInternal<T, ServiceResponse<T>>(() =>
                    {
                        return restClient.Execute<ServiceResponse<T>>(module, section, urlParameters, bodyParameters, null, null, method);
                    }, urlParameters).Data;
        }

        /// <summary>
        /// Always sends a GET with no body. A null dictionary is replaced first so that the lambda
        /// sees the added session id.
        /// </summary>
        protected T Execute<T>(string module, string section, IDictionary<string, object> getParameters = null)
        {
            
            if (getParameters == null)
                getParameters = new Dictionary<string, object>();
            return ExecuteInternal<T, ServiceResponse<T>>(() =>
                    {
                        return restClient.Execute<ServiceResponse<T>>(module, section, getParameters, null, null, null, "GET");
                    }, getParameters).Data;
        }

        /// <summary>
        /// Copies the data array into a list and keeps the envelope's page information next to it.
        /// </summary>
        protected PagedData<T> ExecutePaged<T>(string module, string section, IDictionary<string, object> getParameters = null)
            where T:IEntity
        {
            if (getParameters == null)
                getParameters = new Dictionary<string, object>();
            var response = ExecuteInternal<T[], ServiceResponse<T[]>>(() =>
                    {
                        return restClient.Execute<ServiceResponse<T[]>>(module, section, getParameters, null, null, null, "GET");
                    }, getParameters);
            return new PagedData<T>
                       {
                           Data = new List<T>(response.Data),
                           Pages = response.Pages
                       };
        }

        /// <summary>
        /// Runs one request with session handling. Each attempt waits out any renewal in progress,
        /// sets the current session id and calls execute. Success returns the response after the
        /// push callback runs. A failure with no error object, or with a code other than the two
        /// session codes, ends the loop and throws. The session codes renew or replace the keys,
        /// then try again. Execution is capped at MaxRetries attempts: retryCount rises before each
        /// one and the loop stops when it reaches 5.
        /// </summary>
        private TInternalResult ExecuteInternal<T, TInternalResult>(Func<TInternalResult> execute, IDictionary<string, object> getParameters) where TInternalResult:ServiceResponse<T>
        {
            bool isSessionError;
            TInternalResult response;
            int retryCount = 0;
            do
            {
                isSessionError = false;
                retryCount++;
                // A thread that arrives during someone else's renewal blocks here. That keeps it
                // from sending a session id that is about to be replaced.
                if (sessionKeys != null && sessionKeys.IsRenewing)
                    renewalWaitHandler.WaitOne();

                // The session id is written into the dictionary the lambda captured, so the
                // request uses the latest id on every attempt.
                getParameters = SetSessionParams(getParameters);

                // Remembered so that a thread can later tell whether another thread renewed the
                // session after this attempt was sent.
                var executedSessionId = sessionKeys.SessionId;
                response = execute();
                if (response.Success)
                {
                    // Push notifications are delivered only for successful responses and only when
                    // a callback was given.
                    if (pushNotificationsCallback != null && response.PushNotifications != null)
                        pushNotificationsCallback(response.PushNotifications);
                    return response;
                }
                
                // A failure without an error object cannot be a session error, so it is thrown at
                // once with no retry.
                if (response.Error == null)
                    break;

                switch (response.Error.ErrorCode)
                {
                    case("SESSION_EXPIRED"):
                        {
                            // Marks the attempt as retryable. Both continue and break then lead to
                            // the loop condition, so the request is repeated while attempts
                            // remain.
                            isSessionError = true;
                            // Another thread is already renewing: wait for it, then retry with the
                            // keys it produced.
                            if (sessionKeys.IsRenewing)
                            {
                                renewalWaitHandler.WaitOne();
                                continue;
                            }
                            lock (syncObj)
                            {
                                // Checked under the lock. If the id changed since this attempt was
                                // sent, another thread renewed in the meantime and a plain retry
                                // is enough. For example, two threads fail with id A; the first
                                // renews to B, and the second sees B here and skips renewing.
                                if (sessionKeys.SessionId != executedSessionId)
                                    continue;

                                // Set before the handle is reset, so new arrivals start waiting at
                                // the top of the loop.
                                sessionKeys.IsRenewing = true;
                                renewalWaitHandler.Reset();
                                try
                                {
                                    // The renewal key is tried first. On success only the id
                                    // changes, in place on the shared object. Otherwise the
                                    // authorization callback gets the failing response and
                                    // supplies replacement keys, which may be null.
                                    var authenticationResponse = RenewSession(sessionKeys.RenewalKey);
                                    if (authenticationResponse.Success)
                                        sessionKeys.SessionId = authenticationResponse.Data.SessionId;
                                    else
                                        sessionKeys = authorizationCallback(response, this);
                                }
                                finally
                                {
                                    // Keys replaced by a null result cannot be flagged. The next
                                    // attempt then calls SetSessionParams, which asks the callback
                                    // again and throws if it still gets null.
                                    if (sessionKeys != null)
                                        sessionKeys.IsRenewing = false;
                                    // Release every waiting thread only after the new keys are in
                                    // place, also when renewing failed.
                                    renewalWaitHandler.Set();
                                }
                            }
                            break;
                        }
                    case("RENEWAL_KEY_EXPIRED"):
                        {
                            // Same wait and recheck logic as SESSION_EXPIRED, but the renewal key
                            // itself is expired, so renewing by key is skipped.
                            isSessionError = true;
                            if (sessionKeys.IsRenewing)
                            {
                                renewalWaitHandler.WaitOne();
                                continue;
                            }

                            lock (syncObj)
                            {
                                if (sessionKeys.SessionId != executedSessionId)
                                    continue;

                                sessionKeys.IsRenewing = true;
                                renewalWaitHandler.Reset();
                                // The new keys object replaces the one flagged IsRenewing; the
                                // flag is cleared and the handle set also when the callback fails,
                                // so waiting threads can go on.
                                try
                                {
                                    // The whole keys object is replaced with whatever the callback
                                    // returns for this response.
                                    sessionKeys = authorizationCallback(response, this);
                                }
                                finally
                                {
                                    if (sessionKeys != null)
                                        sessionKeys.IsRenewing = false;
                                    renewalWaitHandler.Set();
                                }
                            }

                            break;
                        }
                }

            } while (isSessionError && retryCount < MaxRetries);
            
            // Reached when the error is not retryable or after the fifth failed attempt. The
            // exception is built from the last response and the URL recorded last.
            throw CreateExceptionFromServiceResponse(response, restClient.LastExecutedUrl);
        }

        /// <summary>
        /// Maps a failed envelope to an exception. A missing error or a blank code gives the
        /// generic service exception with a fixed code text, plus the server's message or a fixed
        /// fallback. BANNED_MEMBER gives the banned-member subtype, which also carries the error
        /// data. Every other code gives the generic type with the server's code and message.
        /// </summary>
        public static NorrimexServiceException CreateExceptionFromServiceResponse(ServiceResponse result, string serviceUrlInfo)
        {
            if (result.Error == null || string.IsNullOrWhiteSpace(result.Error.ErrorCode))
                return new NorrimexServiceException("Server didn't specified a code for this error",
                    result.Error != null && !String.IsNullOrWhiteSpace(result.Error.ErrorMessage) ? result.Error.ErrorMessage : "No error description returned by the server", serviceUrlInfo);

            switch (result.Error.ErrorCode)
            {
                case "BANNED_MEMBER":
                    return new NorrimexMemberBannedException(result.Error.ErrorCode, result.Error.ErrorData, result.Error.ErrorMessage, serviceUrlInfo);
                default:
                    return new NorrimexServiceException(result.Error.ErrorCode, result.Error.ErrorMessage, serviceUrlInfo);
            }
        }

        /// <summary>
        /// Fills the shared keys on first use with double-checked locking, so concurrent first
        /// requests call the authorization callback at most once while the field stays null. It
        /// then writes the session id into the parameters.
        /// </summary>
        private IDictionary<string, object> SetSessionParams(IDictionary<string, object> getParameters)
        {
            if (sessionKeys == null)
            {
                lock (syncObj)
                {
                    // In dev mode the keys hold the dev id and the authorization callback is never
                    // called.
                    if (sessionKeys == null)
                        sessionKeys = IsUseDevSession ? new SessionKeys {SessionId = DevSessionId} : authorizationCallback(null, this);
                }
            }
            // Reached when the callback returned null. The request fails without contacting the
            // server.
            if (sessionKeys == null)
                throw new NorrimexException("No valid credentials has been provided.");

            // In dev mode the dev id is sent even if the shared keys came from somewhere else.
            var sessionId = IsUseDevSession ? DevSessionId : sessionKeys.SessionId;
            // The indexer overwrites a stale id left by an earlier attempt in the same dictionary;
            // Add would throw on that repeated key.
            if (getParameters == null)
                getParameters = new Dictionary<string, object> { { SessionIdParamKey, sessionId } };
            else
                getParameters[SessionIdParamKey] = sessionId;
            return getParameters;
        }

        #endregion
    }
}

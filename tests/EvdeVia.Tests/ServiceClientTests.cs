using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>
    /// The service client against the forum service replacement: the rules the app's jobs rest on.
    /// The client keeps its session keys in a static field, so these tests run in one collection.
    /// </summary>
    [Collection("ServiceSession")]
    public class ServiceClientTests : IDisposable
    {
        readonly ForumService.Server server = new ForumService.Server();
        readonly string url;
        readonly List<string> pushed = new List<string>();
        int logins;

        public ServiceClientTests()
        {
            url = server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>A client that signs in as alice whenever it is asked for credentials.</summary>
        JalleNiaServiceClient Client()
        {
            return new JalleNiaServiceClient(url, (failed, client) =>
                {
                    logins++;
                    return client.Authenticate("alice", "alice123").Data;
                },
                items => pushed.AddRange(items.Where(i => i.Key == DataItem.NotificationsKey).Select(i => i.Value)));
        }

        [Fact]
        public void LoginGivesSessionKeysThatWrappedCallsCarry()
        {
            var client = Client();

            Assert.False(client.Authenticate("alice", "wrong").Success);
            var keys = client.Authenticate("alice", "alice123");
            Assert.True(keys.Success);
            Assert.False(string.IsNullOrEmpty(keys.Data.SessionId));
            Assert.False(string.IsNullOrEmpty(keys.Data.RenewalKey));

            Assert.Equal("alice", client.GetMember().Name);
            Assert.Contains("SessionId=", client.LastExecutedUrlInfo);
            Assert.Equal(1, logins);
            Assert.Equal(new[] { "3" }, pushed);
        }

        [Fact]
        public void ExpiredSessionIsRenewedWithTheRenewalKeyThenBySigningInAgain()
        {
            var client = Client();
            client.GetMember();
            Assert.Equal(1, logins);

            server.ExpireSessions();
            Assert.Equal("Chit-chat", client.GetForum(2).Name);
            Assert.Equal(1, logins);

            server.ExpireSessions(renewalKeysToo: true);
            Assert.Equal("Chit-chat", client.GetForum(2).Name);
            Assert.Equal(2, logins);
        }

        [Fact]
        public void ServiceErrorsSurfaceWithTheirMessage()
        {
            var client = Client();

            var ex = Assert.Throws<NorrimexServiceException>(() => client.GetTopic(999));
            Assert.Equal("NOT_FOUND", ex.ErrorCode);
            Assert.Equal("Topic 999 does not exist.", ex.Message);

            ex = Assert.Throws<NorrimexServiceException>(() => client.ReportPost(2, " "));
            Assert.Equal("Please enter a reason.", ex.ErrorMessage);

            var check = client.CheckUserName("Bob");
            Assert.False(check.IsValid);
            Assert.Equal("The user name Bob is taken.", check.ErrorMessage);
        }

        [Fact]
        public void BannedMemberGetsTheBannedExceptionWithTheContactAddress()
        {
            var client = Client();

            var response = client.Authenticate("mallory", "mallory123");

            Assert.False(response.Success);
            var ex = Assert.IsType<NorrimexMemberBannedException>(JalleNiaServiceClient.CreateExceptionFromServiceResponse(response, client.LastExecutedUrlInfo));
            Assert.Equal("moderators@example.org", ex.EmailAddress);
            Assert.Equal("The member mallory is banned from this board.", ex.Message);
        }

        [Fact]
        public void PagingGoesToTheNextPageAndFindsThePageOfAPost()
        {
            var client = Client();

            var first = client.GetTopics(2);
            Assert.Equal(0, first.Pages.CurrentPage);
            Assert.Equal(-1, first.Pages.PreviousPage);
            var second = client.GetTopics(2, first.Pages.NextPage);
            Assert.Equal(1, second.Pages.CurrentPage);
            Assert.True(second.Pages.NextPage <= 0);
            Assert.Equal(7, first.Data.Concat(second.Data).Select(t => t.Id).Distinct().Count());

            Assert.Equal(new[] { 6, 7 }, client.GetPosts(1, client.GetPosts(1).Pages.NextPage).Data.Select(p => p.Id));
            var fromPost = client.GetTopicFromPostId(7);
            Assert.Equal(1, fromPost.Pages.CurrentPage);
            Assert.Contains(fromPost.Data.Posts, p => p.Id == 7);
        }

        [Fact]
        public async Task ParametersAndUploadsReachTheServiceIntact()
        {
            var client = Client();
            const string title = "Tea & cakes + 100% = joy?", text = "<b>ünïcödé</b> a=b&c\nnext line";

            var topic = client.CreateTopic(4, title, text, true, new[] { "a b.png" });

            var read = client.GetTopic(topic.Id);
            Assert.Equal(title, read.Title);
            Assert.True(read.IsFollowing);
            Assert.Equal(text, client.GetPosts(topic.Id).Data.Single().PostContent);
            Assert.Equal(new[] { topic.Id }, client.SearchGlobal("cakes + 100%", "forums").Data.Single().Results.Select(r => r.Id));

            Assert.True(client.MarkConversationsAsRead(new List<int> { 1, 2 }, false));
            Assert.Equal(2, client.GetConversations("new").Pages.TotalItems);

            var bytes = new byte[] { 0, 1, 2, 250, 255, 13, 10 };
            var attachment = client.AddAttachment(Attachment.Post, topic.FirstPostId, "notes & more.bin", new MemoryStream(bytes));
            Assert.Equal("notes & more.bin", attachment.Name);
            using (var http = new HttpClient())
                Assert.Equal(bytes, await http.GetByteArrayAsync(attachment.Url));
        }
    }
}

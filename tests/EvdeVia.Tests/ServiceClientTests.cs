using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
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
                }, null);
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
        public void FailedRenewalReleasesTheCallsAfterIt()
        {
            var client = Client();
            client.GetMember();
            server.ExpireSessions();
            // The service is gone when the session is renewed: that call fails.
            client.Logger = message => { if (message.Contains("RenewalKey=")) server.Stop(); };
            Assert.ThrowsAny<Exception>(() => client.GetForum(2));
            client.Logger = null;

            server.Start(new Uri(url).Port);
            var call = Task.Run(() => client.GetForum(2).Name);
            Assert.True(call.Wait(TimeSpan.FromSeconds(30)), "The next call waits for the renewal that failed.");
            Assert.Equal("Chit-chat", call.Result);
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
            Assert.Equal(new[] { topic.Id }, client.SearchGlobal("cakes + 100%", "forums").Data.Single().Results.Select(result => result.Id));

            Assert.True(client.MarkConversationsAsRead(new List<int> { 1, 2 }, false));
            Assert.Equal(2, client.GetConversations("new").Pages.TotalItems);

            // The session lapses: the upload is sent again after the renewal, whole.
            server.ExpireSessions();
            var bytes = new byte[] { 0, 1, 2, 250, 255, 13, 10 };
            var attachment = client.AddAttachment(Attachment.Post, topic.FirstPostId, "notes & more.bin", new MemoryStream(bytes));
            Assert.Equal("notes & more.bin", attachment.Name);
            using (var http = new HttpClient())
                Assert.Equal(bytes, await http.GetByteArrayAsync(attachment.Url));
        }
    }
}

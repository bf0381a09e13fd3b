using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using Xunit;

namespace EvdeVia.Tests
{
    public class SharedCodeTests
    {
        static SharedCodeTests()
        {
            // The database path is fixed on first use of JalleNiaDb, from HOME.
            var home = Path.Combine(Path.GetTempPath(), "evdevia-shared-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
        }

        [Fact]
        public void PostIsStoredWithItsAttachmentsAndAuthorAndReadBack()
        {
            var db = new JalleNiaDb();
            var post = new Post { Id = 7001, PostContent = "hello", Author = new MemberInfo { Id = 71, Name = "ann" } };
            post.Attachments = new List<Attachment>
                {
                    new Attachment { Id = 7101, Name = "a.png", Url = "http://127.0.0.1/a.png" },
                    new Attachment { Id = 7102, Name = "b.png", Url = "http://127.0.0.1/b.png" }
                };
            db.Save(post);

            var read = new JalleNiaDb().Get<Post>(7001);

            Assert.Equal("hello", read.PostContent);
            Assert.Equal("ann", read.Author.Name);
            Assert.Equal(new[] { "a.png", "b.png" }, read.Attachments.Select(a => a.Name).OrderBy(n => n));
            Assert.All(read.Attachments, a => Assert.Equal(7001, a.PostId));
        }

        [Fact]
        public void SavingAgainReplacesTheAttachmentBag()
        {
            var db = new JalleNiaDb();
            var post = new Post { Id = 7002, Author = new MemberInfo { Id = 72, Name = "bob" } };
            post.Attachments = new List<Attachment> { new Attachment { Id = 7201, Name = "old" } };
            db.Save(post);
            post.Attachments = new List<Attachment> { new Attachment { Id = 7202, Name = "new" } };
            db.Save(post);

            var read = db.Get<Post>(7002);

            Assert.Equal(new[] { "new" }, read.Attachments.Select(a => a.Name));
        }
    }
}

/*
 * Checks that JalleNiaDb stores posts and forums with their related rows (author, attachments,
 * last topic, announcements) and rebuilds them when read back. The static constructor points HOME
 * at a fresh temporary folder before any test touches the database, so each run starts from a new
 * database file. Every test uses its own id range (7001, 7002, 8001 and up), so tests sharing that
 * database do not read each other's rows.
 */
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
        /// <summary>
        /// A static constructor runs once, before the first test of the class, which is early
        /// enough to set HOME before JalleNiaDb fixes its path.
        /// </summary>
        static SharedCodeTests()
        {
            // The database path is fixed on first use of JalleNiaDb, from HOME.
            var home = Path.Combine(Path.GetTempPath(), "evdevia-shared-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            // The new GUID-named folder keeps separate runs apart. HOME is changed for this
            // process only.
            Environment.SetEnvironmentVariable("HOME", home);
            // As on the device, the Personal folder exists; else the database lands in the working folder.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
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

            // A second JalleNiaDb reads the data, so the test checks stored rows rather than the
            // instance that saved them.
            var read = new JalleNiaDb().Get<Post>(7001);

            Assert.Equal("hello", read.PostContent);
            Assert.Equal("ann", read.Author.Name);
            // No order of attachments is assumed, so the names are sorted before comparing.
            Assert.Equal(new[] { "a.png", "b.png" }, read.Attachments.Select(a => a.Name).OrderBy(n => n));
            // PostId was never set on the attachments: it must come from the owning post's id
            // during Save.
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
            // The second Save carries a different bag, and the read below must show that the old
            // row 7201 is gone.
            db.Save(post);

            var read = db.Get<Post>(7002);

            Assert.Equal(new[] { "new" }, read.Attachments.Select(a => a.Name));

            // A post without a bag keeps none.
            post.Attachments = null;
            db.Save(post);
            // A null bag is read back as an empty list, not as null.
            Assert.Empty(db.Get<Post>(7002).Attachments);
        }

        [Fact]
        public void ForumsAreStoredWithTheirLastTopicAndAnnouncementsAndReadBack()
        {
            var db = new JalleNiaDb();
            var rules = new Announcement { Id = 8101, Title = "Rules", PostedBy = new MemberHeader { Id = 81, Name = "moderator" } };
            var hours = new Announcement { Id = 8102, Title = "Hours", PostedBy = new MemberHeader { Id = 82, Name = "admin" } };
            // The announcements are saved on their own first; rules is shared by both forums.
            db.Save(rules);
            db.Save(hours);
            db.InsertAll(new[]
                {
                    new Forum { Id = 8001, Name = "Pets", LastTopic = new TopicHeader { Id = 8201, Title = "Cats" }, Announcements = new List<Announcement> { rules } },
                    new Forum { Id = 8002, Name = "Cars", Announcements = new List<Announcement> { rules, hours } }
                });

            var pets = db.Get<Forum>(8001);
            var cars = db.Get<Forum>(8002);

            Assert.Equal("Cats", pets.LastTopic.Title);
            Assert.Equal("moderator", pets.Announcements.Single().PostedBy.Name);
            // Cars links both announcements, and sorting the titles makes the order irrelevant.
            Assert.Equal(new[] { "Hours", "Rules" }, cars.Announcements.Select(a => a.Title).OrderBy(t => t));
        }
    }
}

/*
 * Acts out the writing jobs on a signed-in device and checks both the screen and the forum
 * service's in-memory Store. OpenForum and OpenTopic bring the device to the Chit-chat topic list
 * or to one topic's posts. RowOf turns visible text into the list row number that Row and LongRow
 * need. LongPress chains a long press, the context menu and an item choice. The service changes
 * Store while the app works, so every read of it is done under lock (Store). Assertions name exact
 * ids and counts from the service's data, such as topic 1 with seven posts, post 3 and topic 7.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.StandIn;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Jobs 14 and 17–22 (write topics and posts, quote, edit, delete, report, attachments) on the stand-in device.</summary>
    public class WriteTests
    {
        /// <summary>
        /// The topic in Chit-chat that most tests open.
        /// </summary>
        const string DeskTopic = "Post your desk setup";

        /// <summary>
        /// The live store behind AppFixture.Service, so tests can see what the app sent.
        /// </summary>
        static ForumService.Store Store { get { return AppFixture.Service.Store; } }

        static Device OpenForum()
        {
            var device = AppFixture.SignedIn();
            // The forum list must be showing before the tap, or Tap has no Chit-chat row to hit.
            device.WaitFor("\"Chit-chat\"");
            device.Tap("Chit-chat");
            device.WaitFor("#TopicNamePost \"" + DeskTopic + "\"");
            return device;
        }

        static Device OpenTopic(string title)
        {
            var device = OpenForum();
            device.Tap(title);
            // Both the header and the post container must show, so the posts have loaded before
            // any row is looked up.
            device.WaitFor(s => s.Contains("#header_text \"" + title + "\"") && s.Contains("#post_text_container"));
            return device;
        }

        // The number of the shown list row that holds this text.
        static int RowOf(string screen, string text)
        {
            // Stays -1 when the text appears before any numbered row line, and that -1 is
            // returned.
            int row = -1;
            foreach (var line in screen.Split('\n'))
            {
                // Lines such as "  [3] LinearLayout" start a row, and every later line belongs to
                // it. Given "[2] LinearLayout" followed by TextView "Cats", RowOf(screen, "Cats")
                // returns 2.
                var m = Regex.Match(line, @"^\s*\[(\d+)\] ");
                if (m.Success)
                    row = int.Parse(m.Groups[1].Value);
                // Only the whole quoted text matches, so "Count me in." does not match a line
                // reading "Count me and Carol in.".
                if (line.Contains("\"" + text + "\""))
                    return row;
            }
            // The screen goes into the message so a failed lookup shows what was on display.
            throw new InvalidOperationException("No row shows \"" + text + "\":\n" + screen);
        }

        static void LongPress(Device device, string text, string item)
        {
            // Screen() is read once with no waiting, so the text must already be showing when
            // LongPress is called.
            device.LongRow(RowOf(device.Screen(), text));
            // The item is chosen only after the context menu appears.
            device.WaitFor("context menu:");
            device.Context(item);
        }

        static string Png()
        {
            var dir = Path.Combine(Path.GetTempPath(), "evdevia-write-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, "desk.png");
            // Writes bytes decoded from a fixed Base64 string. The new folder per call keeps
            // repeated calls from sharing a file.
            File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAgAAAAICAIAAABLbSncAAAAEUlEQVR42mNwy9uCFTEMLQkAD1VaAfHmsV0AAAAASUVORK5CYII="));
            return path;
        }

        [Fact]
        public void NewTopicShowsInListAndEditRenamesIt()
        {
            using (var device = OpenForum())
            {
                device.Menu("New Topic");
                device.WaitFor("activity: TopicEditActivity");
                device.Type("editTextTopicName", "Standing or sitting");
                device.Type("TopicPostEdit", "Which do you prefer?");
                device.Tap("PostButton");
                // The newline after MainActivity keeps another activity whose name starts the same
                // way from matching.
                device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("#TopicNamePost \"Standing or sitting\""));

                ForumService.StoredTopic topic;
                // The service can change Store on its own threads, so it is read under its lock.
                lock (Store)
                {
                    topic = Store.Topics.Single(stored => stored.Title == "Standing or sitting");
                    // Forum 2 is Chit-chat, the forum the topic was written in.
                    Assert.Equal(2, topic.Forum);
                    Assert.Equal("Which do you prefer?", Store.PostsOf(topic.Id).Single().Text);
                }

                LongPress(device, "Standing or sitting", "Edit");
                device.WaitFor("#TopicPostEdit \"Which do you prefer?\"");
                Assert.Contains("#editTextTopicName \"Standing or sitting\"", device.Screen());
                device.Type("editTextTopicName", "Standing desks");
                device.Tap("PostButton");

                var screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("#TopicNamePost \"Standing desks\""));
                Assert.DoesNotContain("\"Standing or sitting\"", screen);
                // topic refers to the stored object, so the rename shows up on it in place.
                lock (Store)
                    Assert.Equal("Standing desks", topic.Title);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void ReplyWithFollowOnShowsAtEndFollowsTopicAndEditsAtOnce()
        {
            using (var device = OpenTopic("Board games night"))
            {
                // Topic 7, opened here, must not already be followed by alice, or the follow below
                // would prove nothing.
                lock (Store)
                    Assert.DoesNotContain(7, Store.Member("alice").FollowTopics);
                device.Menu("Compose");
                device.WaitFor("#FollowTopicButton image=@drawable/ic_action_star_dark");
                device.Tap("FollowTopicButton");
                // The button's image changes from the star to the favourite drawable when follow
                // is switched on.
                device.WaitFor("#FollowTopicButton image=@drawable/ic_menu_favorite_dark");
                device.Type("TopicPostEdit", "Count me in.");
                device.Tap("PostButton");

                var screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("\"Count me in.\""));
                // The new post's row must come after the topic's opening post, so the reply is
                // added at the end.
                Assert.True(RowOf(screen, "Count me in.") > RowOf(screen, "Board games on Thursday, bring snacks."));
                lock (Store)
                {
                    Assert.Equal("Count me in.", Store.PostsOf(7).Last().Text);
                    Assert.Contains(7, Store.Member("alice").FollowTopics);
                }

                // The new post is read back from the database, where it has no attachment rows.
                LongPress(device, "Count me in.", "Edit");
                device.WaitFor(s => s.StartsWith("activity: PostEditActivity") && s.Contains("#TopicPostEdit \"Count me in.\""));
                device.Type("TopicPostEdit", "Count me and Carol in.");
                device.Tap("PostButton");
                screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("\"Count me and Carol in.\""));
                lock (Store)
                    Assert.Equal("Count me and Carol in.", Store.PostsOf(7).Last().Text);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void TappingPostQuotesItAndCancelAsksFirst()
        {
            using (var device = OpenTopic(DeskTopic))
            {
                device.Row(RowOf(device.Screen(), "A standing desk and two screens here."));
                // Tapping a post opens the editor with that post wrapped in a quote tag naming its
                // author and timestamp.
                device.WaitFor("#TopicPostEdit \"[quote name='bob' timestamp='1700003600']A standing desk and two screens here.[/quote]\"");

                device.Tap("BackButton");
                device.WaitFor("dialog: \"Confirm cancel\"");
                // Back asks for confirmation, and Yes leaves without sending.
                device.Dialog("Yes");

                var screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("#header_text \"" + DeskTopic + "\""));
                lock (Store)
                    Assert.Equal(7, Store.PostsOf(1).Count);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void EditPostChangesRowAndService()
        {
            using (var device = OpenTopic(DeskTopic))
            {
                LongPress(device, "Two screens, nice. Which keyboard?", "Edit");
                device.WaitFor(s => s.StartsWith("activity: PostEditActivity") && s.Contains("#TopicPostEdit \"Two screens, nice. Which keyboard?\""));
                device.Type("TopicPostEdit", "Two screens, nice. Which mouse?");
                device.Tap("PostButton");

                var screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("\"Two screens, nice. Which mouse?\""));
                Assert.DoesNotContain("Which keyboard?", screen);
                lock (Store)
                {
                    var post = Store.Posts.Single(stored => stored.Id == 3);
                    Assert.Equal("Two screens, nice. Which mouse?", post.Text);
                    // Editing must also set an edit date on the stored post.
                    Assert.True(post.EditDate > 0);
                }
            }
        }

        [Fact]
        public void DeletePostAfterConfirmRemovesRowAndUpdatesItsTopicRow()
        {
            using (var device = OpenTopic(DeskTopic))
            {
                // The long press targets post 5.
                LongPress(device, "I should try one of those.", "Delete");
                device.WaitFor("dialog: \"Confirm delete\"");
                device.Dialog("Yes");

                var screen = device.WaitFor("toast: Deleted");
                Assert.DoesNotContain("I should try one of those.", screen);
                lock (Store)
                {
                    Assert.DoesNotContain(Store.Posts, post => post.Id == 5);
                    // Topic 1 goes from seven posts to six.
                    Assert.Equal(6, Store.PostsOf(1).Count);
                }

                // Back in the topic list the topic's row is updated, not the announcement that shares its id.
                device.Back();
                // With six posts left, the topic row's reply count now reads 5.
                screen = device.WaitFor("#replies_count \"5\"");
                Assert.Contains("\"Board rules\"", screen);
                // The topic row shows once, so the update replaced it rather than adding a second
                // row.
                Assert.Single(Regex.Matches(screen, "\"" + DeskTopic + "\""));
            }
        }

        [Fact]
        public void ReportPostSendsReasonAndCancelSendsNothing()
        {
            using (var device = OpenTopic(DeskTopic))
            {
                LongPress(device, "A standing desk and two screens here.", "Report");
                device.WaitFor("activity: PostReportActivity");
                device.Tap("PostReportCancelButton");
                device.WaitFor(s => s.StartsWith("activity: MainActivity\n"));
                lock (Store)
                    Assert.Empty(Store.Reports);

                LongPress(device, "A standing desk and two screens here.", "Report");
                device.WaitFor("activity: PostReportActivity");
                device.Type("ReportTextEdit", "Advertising");
                device.Tap("PostReportSendButton");

                var screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n"));
                lock (Store)
                    Assert.Equal(new[] { "post 2 by alice: Advertising" }, Store.Reports);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void AttachmentsUploadOnSendAndRemovedOnesAreDeleted()
        {
            var png = Png();
            using (var device = OpenTopic("Board games night"))
            {
                device.Menu("Compose");
                device.WaitFor("activity: PostEditActivity");
                device.Tap("AddAttachmentButton");
                device.WaitFor("dialog: \"Upload image\"");
                device.Dialog("Gallery");
                device.WaitFor("waiting for a picture from the gallery");
                device.Pick(png);
                var gallery = Regex.Match(device.WaitFor("image=content://"), @"image=(content://\S+)").Groups[1].Value;

                device.Tap("AddAttachmentButton");
                device.Dialog("Camera");
                device.WaitFor("waiting for a picture from the camera");
                device.Pick(png);
                device.WaitFor("image=file://");

                // Select the gallery picture and delete it in the action mode: only the photo is sent.
                device.Tap(gallery);
                device.WaitFor("action mode:");
                device.Menu("Delete");
                // Once action mode closes, the gallery picture must be gone from the editor.
                Assert.DoesNotContain(gallery, device.WaitFor(s => !s.Contains("action mode:")));
                device.Type("TopicPostEdit", "Our table.");
                device.Tap("PostButton");

                // A /files/ link on screen shows that the attachment was uploaded and is shown
                // with the post.
                var screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("/files/") && s.Contains("\"Our table.\""));
                ForumService.StoredPost post;
                ForumService.StoredAttachment attachment;
                lock (Store)
                {
                    post = Store.PostsOf(7).Last();
                    attachment = Store.AttachmentsOf("post", post.Id).Single();
                }
                // The photo is named IMG_ followed by eight date digits, an underscore and six
                // time digits, with .jpg.
                Assert.Matches(@"^IMG_\d{8}_\d{6}\.jpg$", attachment.Name);
                // The uploaded bytes must equal the picked file's bytes.
                Assert.Equal(File.ReadAllBytes(png), attachment.Data);
                // The thumbnail URL holds the attachment id, which ties the screen to the stored
                // attachment.
                var thumbnail = Regex.Match(screen, @"image=(\S+/files/" + attachment.Id + @"/\S+)").Groups[1].Value;

                // Editing the post shows its attachment; deleting it there deletes it from the service on send.
                LongPress(device, "Our table.", "Edit");
                device.WaitFor(s => s.StartsWith("activity: PostEditActivity") && s.Contains(thumbnail));
                device.Tap(thumbnail);
                device.WaitFor("action mode:");
                device.Menu("Delete");
                device.Tap("PostButton");

                // No /files/ link is left after the edit, and the service holds no attachment for
                // the post.
                screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && !s.Contains("/files/"));
                lock (Store)
                    Assert.Empty(Store.AttachmentsOf("post", post.Id));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void TappingThumbnailOpensImageFromService()
        {
            using (var device = AppFixture.SignedIn())
            {
                ForumService.StoredAttachment attachment;
                lock (Store)
                {
                    // The attachment is put straight into Store on post 7, with an id from NextId,
                    // so it exists before the topic is opened.
                    attachment = new ForumService.StoredAttachment { Id = Store.NextId(), Type = "post", Owner = 7, Name = "cables.png", Data = File.ReadAllBytes(Png()) };
                    Store.Attachments.Add(attachment);
                }
                device.WaitFor("\"Chit-chat\"");
                device.Tap("Chit-chat");
                device.WaitFor("#TopicNamePost \"" + DeskTopic + "\"");
                device.Tap(DeskTopic);

                // The post shows the scaled thumbnail, marked by ?scaled=1 on the URL.
                var thumbnail = Regex.Match(device.WaitFor("/files/" + attachment.Id + "/cables.png?scaled=1"), @"image=(\S+\?scaled=1)").Groups[1].Value;
                device.Tap(thumbnail);

                var screen = device.WaitFor("activity: ImageViewActivity");
                // The viewer loads the same URL with ?scaled=1 removed, so the full image comes
                // from the service.
                screen = device.WaitFor("TouchImageView #imagePreview image=" + thumbnail.Replace("?scaled=1", ""));
                Assert.DoesNotContain("CRASH", screen);
            }
        }
    }
}

/*
 * Walks the forum board on Android.StandIn.Device: categories, forums and sub-forums, topic lists
 * with announcements, posts and their page navigation, likes and refresh. Each test signs in
 * through AppFixture and reaches a screen by tapping rows by index, in the seed data's order,
 * where row 0 of a topic or post list is its header. Several tests change the service's Store
 * under its lock before or while the app reads it. They do so to add pages, rename a forum or
 * check what a like stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Issue 6 (jobs 7–12, 15, 16): browse forums, sub-forums, topics and posts, like a post, refresh the board.</summary>
    public class BrowseTests
    {
        /// <summary>
        /// Shortcut to the running service's data; each access in these tests is wrapped in lock
        /// (Store).
        /// </summary>
        static ForumService.Store Store { get { return AppFixture.Service.Store; } }

        static Android.StandIn.Device OnBoard()
        {
            var device = AppFixture.SignedIn();
            // Waiting for the "Bugs" sub-forum title gives the board time to load before a test
            // taps its rows.
            device.WaitFor("#FirstSubForumTitleText \"Bugs\"");
            return device;
        }

        static Android.StandIn.Device OnDeskSetupPosts()
        {
            var device = OnBoard();
            // Row 2 of the board opens Chit-chat, and row 9 of its list is the desk setup topic,
            // counted after the header and the announcements.
            device.Row(2);
            device.WaitFor("\"Post your desk setup\"");
            device.Row(9);
            device.WaitFor("#header_text \"Post your desk setup\"");
            return device;
        }

        [Fact]
        public void CategoryShowsItsForumsAForumItsTopicsAndBackStepsOut()
        {
            using (var device = OnBoard())
            {
                // Row 0 opens the General category, which lists its own forums and not Help.
                device.Row(0);
                var screen = device.WaitFor("#header_text \"General\"");
                Assert.Contains("#TitleText \"News\"", screen);
                Assert.Contains("#TitleText \"Chit-chat\"", screen);
                Assert.DoesNotContain("\"Help\"", screen);

                device.Row(1);
                screen = device.WaitFor("#TopicNamePost \"Board games night\"");
                Assert.Contains("#header_text \"Chit-chat\"", screen);

                // Each Back steps out one level: first to the category, whose list has no topics,
                // then to the board, which has no header text.
                device.Back();
                device.WaitFor(s => s.Contains("#header_text \"General\"") && !s.Contains("TopicNamePost"));
                device.Back();
                screen = device.WaitFor(s => !s.Contains("#header_text") && s.Contains("#nameField \"Support\""));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void SubForumNameOpensItExpanderOpensSubForumsAndACategoryForumItsSubForums()
        {
            using (var device = OnBoard())
            {
                var screen = device.Screen();
                // A board row names its first sub-forum and counts the rest, here one more.
                Assert.Contains("#FirstSubForumTitleText \"Introductions\"", screen);
                Assert.Contains("#CountSubForumsTextView \"AND 1 MORE...\"", screen);

                device.Tap("FirstSubForumLayout");
                screen = device.WaitFor("#TopicNamePost \"Hello from Bob\"");
                Assert.Contains("#header_text \"Introductions\"", screen);
                device.Back();
                device.WaitFor("#nameField \"Support\"");

                // The expander opens the forum's list of sub-forums under a Chit-chat header.
                device.Tap("SubForumsVisibleLayout");
                screen = device.WaitFor("#TitleText \"Off-topic\"");
                Assert.Contains("#header_text \"Chit-chat\"", screen);
                Assert.Contains("#TitleText \"Introductions\"", screen);

                // Off-topic has a sub-forum of its own, Pets, whose screen offers New Topic.
                device.Row(1);
                device.WaitFor(s => s.Contains("#header_text \"Off-topic\"") && s.Contains("#TitleText \"Pets\""));
                device.Row(0);
                device.WaitFor(s => s.Contains("#header_text \"Pets\"") && s.Contains("[New Topic]"));

                // Back walks out through Pets, Off-topic and Chit-chat to the board, one level per
                // press, and New Topic is gone from the first step.
                device.Back();
                device.WaitFor(s => s.Contains("#header_text \"Off-topic\"") && !s.Contains("[New Topic]"));
                device.Back();
                device.WaitFor("#header_text \"Chit-chat\"");
                device.Back();
                screen = device.WaitFor(s => !s.Contains("#header_text") && s.Contains("#nameField \"Support\""));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void TopicListShowsHeaderAnnouncementsFirstThenTopicsAndTapExpandsAnAnnouncement()
        {
            using (var device = OnBoard())
            {
                device.Row(2);
                var screen = device.WaitFor("#TopicNamePost \"Post your desk setup\"");

                Assert.Contains("#header_text \"Chit-chat\"", screen);
                Assert.Contains("#follow_icon image=@drawable/ic1_star_full", screen);
                // IndexOf gives -1 for a missing title, so rules > 0 also proves the title is
                // present. The chain puts "Board rules" first, then the second announcement, then
                // the first topic.
                int rules = screen.IndexOf("\"Board rules\""), moderated = screen.IndexOf("\"Chit-chat is moderated\""), first = screen.IndexOf("\"Board games night\"");
                Assert.True(rules > 0 && rules < moderated && moderated < first);
                // The last topic of the first page and the two of the second page, each with its last post.
                var desk = screen.Substring(screen.IndexOf("#TopicNamePost \"Post your desk setup\""));
                Assert.Contains("#last_user_name \"bob\"", desk);
                Assert.Contains("#last_text_preview \"Here is a photo of the cable mess under it.\"", desk);
                Assert.Contains("#replies_count \"6\"", desk);
                // The date is checked only as a three-letter month, a two-digit day and 2023.
                Assert.Matches(new Regex("#last_user_time \"\\w{3} \\d\\d, 2023\""), desk);

                // Row 1 is the first announcement, and tapping it replaces its title with its
                // details.
                device.Row(1);
                screen = device.WaitFor("#textViewAnnouncementDetails \"Be kind and stay on topic.\"");
                Assert.DoesNotContain("\"Board rules\"", screen);
            }
        }

        [Fact]
        public void ScrollingTopicsToTheEndLoadsTheNextPage()
        {
            using (var device = OnBoard())
            {
                lock (Store)
                {
                    // Eight older topics: Chit-chat then has three pages of topics.
                    for (int i = 1; i <= 8; i++)
                    {
                        // The new topics land in Chit-chat's list. Each post is dated 1600000000 -
                        // i, so Old topic 1 is the newest of the eight and Old topic 8 the oldest,
                        // all older than the seed posts from 2023.
                        var topic = new ForumService.StoredTopic { Id = Store.NextId(), Forum = 2, Title = "Old topic " + i };
                        Store.Topics.Add(topic);
                        Store.Posts.Add(new ForumService.StoredPost { Id = Store.NextId(), Topic = topic.Id, Author = 2, Date = 1600000000 - i, Text = "Old " + i });
                    }
                }
                device.Row(2);
                var screen = device.WaitFor("#TopicNamePost \"Post your desk setup\"");
                Assert.DoesNotContain("Old topic", screen);

                // Old topics 1-3 end the second page; reaching them loads the third (4-8).
                device.Scroll("end");
                // The first scroll to the end brings in Old topic 4; the second waits for Old
                // topic 8.
                device.WaitFor("\"Old topic 4\"");
                device.Scroll("end");
                screen = device.WaitFor("\"Old topic 8\"");
                // Old topic 8 appears exactly once, so the third page was appended once, not
                // twice.
                Assert.Single(Regex.Matches(screen, "\"Old topic 8\""));
            }
        }

        [Fact]
        public void TappingATopicOpensItsPostsAtThePreviewWithTheEarlierPageBefore()
        {
            using (var device = OnDeskSetupPosts())
            {
                var screen = device.Screen();
                List<string> texts;
                // The texts of topic 1's posts in the store's order, quoted as the screen dump
                // shows texts.
                lock (Store)
                    texts = Store.PostsOf(1).Select(post => "\"" + post.Text + "\"").ToList();
                // Every text must be found, and the positions must already be ascending, so the
                // screen shows each post of the topic in store order.
                var at = texts.Select(t => screen.IndexOf(t)).ToList();
                Assert.All(at, i => Assert.True(i > 0));
                Assert.Equal(at.OrderBy(i => i), at);
                Assert.Contains("[Compose] [Unfollow]", screen);
                Assert.Contains("#PosterName \"bob\"", screen);
                Assert.Matches(new Regex("#LastPosterTime \"\\w{3} \\d\\d, 2023\""), screen);
            }
        }

        [Fact]
        public void LongPressOnTheHeaderRowOfTopicsOrPostsOpensNoMenu()
        {
            using (var device = OnBoard())
            {
                device.Row(2);
                device.WaitFor("\"Post your desk setup\"");
                // A long press on the header row must open no context menu and leave the list in
                // place.
                device.LongRow(0);
                var screen = device.WaitFor("#header_text \"Chit-chat\"");
                Assert.DoesNotContain("context menu:", screen);

                device.Row(9);
                device.WaitFor("#header_text \"Post your desk setup\"");
                device.LongRow(0);
                screen = device.WaitFor("#header_text \"Post your desk setup\"");
                Assert.DoesNotContain("context menu:", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void FirstAndLastPageButtonsJumpToThosePages()
        {
            using (var device = OnDeskSetupPosts())
            {
                // The footer_naviation_button jumps to the first page: the opening post appears
                // and a last-page post is gone.
                device.Tap("footer_naviation_button");
                var screen = device.WaitFor(s => !s.Contains("\"Borrow mine for a week.\""));
                Assert.Contains("\"Show us where you work. Mine is a small desk by the window.\"", screen);
                Assert.Contains("\"I should try one of those.\"", screen);

                // The header_naviation_button returns to the last page, which leaves out the
                // opening post.
                device.Tap("header_naviation_button");
                screen = device.WaitFor(s => !s.Contains("\"I should try one of those.\""));
                Assert.Contains("\"Borrow mine for a week.\"", screen);
                Assert.Contains("\"Here is a photo of the cable mess under it.\"", screen);
                Assert.DoesNotContain("\"Show us where you work.", screen);
            }
        }

        [Fact]
        public void LastPageButtonThenScrollingUpBringsThePageBeforeItEachTime()
        {
            using (var device = OnBoard())
            {
                // The extra posts are dated just after 1700100000 in numbering order, so "Extra
                // 10" is the newest post of topic 1.
                lock (Store)
                {
                    // Ten more posts: "Post your desk setup" then has four pages and opens at the last two.
                    for (int i = 1; i <= 10; i++)
                        Store.Posts.Add(new ForumService.StoredPost { Id = Store.NextId(), Topic = 1, Author = 2, Date = 1700100000 + i, Text = "Extra " + i });
                }
                device.Row(2);
                device.WaitFor("\"Post your desk setup\"");
                device.Tap("Post your desk setup");
                device.WaitFor("\"Extra 10\"");

                // The jump and the scroll are done twice, so the page before the last must come in
                // again after a second jump.
                for (int jump = 1; jump <= 2; jump++)
                {
                    device.Tap("header_naviation_button");
                    // Extra 9 is shown and Extra 8 is not, so the last page starts at Extra 9.
                    var screen = device.WaitFor(s => !s.Contains("\"Extra 8\""));
                    Assert.Contains("\"Extra 9\"", screen);

                    // Scrolling up a row at a time brings in an earlier page above the last one.
                    for (int row = 0; row < 4 && !screen.Contains("\"Extra 8\"") && !screen.Contains("\"Extra 3\""); row++)
                    {
                        // Scrolls up one row at a time, at most four times, until Extra 8 or Extra
                        // 3 shows up. WaitFor(s => true) just takes the next screen.
                        device.Scroll("-1");
                        screen = device.WaitFor(s => true);
                    }
                    // Extra 8 must sit above Extra 9 and Extra 3 must be absent, so the page
                    // before came in above the last one with nothing earlier.
                    int pageBefore = screen.IndexOf("\"Extra 8\""), lastPage = screen.IndexOf("\"Extra 9\"");
                    Assert.True(pageBefore > 0 && pageBefore < lastPage, "The page before the last one did not come in above it:\n" + screen);
                    Assert.DoesNotContain("\"Extra 3\"", screen);

                    // A row down shows the toolbar with the button again.
                    device.Scroll("1");
                    device.WaitFor("#header_naviation_button");
                }
            }
        }

        [Fact]
        public void LikeAndUnlikeFlipTheThumbAndTheServiceKeepsIt()
        {
            using (var device = OnDeskSetupPosts())
            {
                // The first thumb is on bob's post 2 (alice cannot like her own post 1).
                device.Tap("like_image");
                // The thumb flips to thumbs_down once the like is stored, and the store's post 2
                // then lists id 1 among its likes.
                device.WaitFor("#like_image image=@drawable/thumbs_down");
                lock (Store)
                    Assert.Contains(1, Store.Posts.Single(post => post.Id == 2).Likes);

                // A second tap unlikes: the thumb returns to thumbs_up and post 2's likes are
                // empty again.
                device.Tap("like_image");
                var screen = device.WaitFor(s => !s.Contains("thumbs_down"));
                Assert.Contains("#like_image image=@drawable/thumbs_up", screen);
                lock (Store)
                    Assert.Empty(Store.Posts.Single(post => post.Id == 2).Likes);
            }
        }

        [Fact]
        public void RefreshReloadsTheBoard()
        {
            using (var device = OnBoard())
            {
                // Forum 1, shown as News, is renamed only in the store. The screen keeps the old
                // name until the Refresh menu item reloads the board.
                lock (Store)
                    Store.Forums.Single(forum => forum.Id == 1).Name = "Headlines";
                Assert.DoesNotContain("Headlines", device.Screen());

                device.Menu("Refresh");
                var screen = device.WaitFor("#TitleText \"Headlines\"");
                Assert.DoesNotContain("\"News\"", screen);
            }
        }
    }
}

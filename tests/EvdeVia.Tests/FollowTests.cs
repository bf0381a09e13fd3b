/*
 * Drives the signed-in app to follow and unfollow forums and topics, then checks both the screen
 * and the service's store. Each test starts on the board through OnBoard. It reaches a follow
 * dialog or an unfollow prompt through a context menu, a row icon, an action item or the topic
 * header star. FollowInDialog and ConfirmUnfollow finish the action and wait for its toast.
 * RowShows then waits for the row's icon to change, and Follows checks alice's follow lists in the
 * store. The tests depend on the starting data: forums 1 and 2, topics 1 and 7, and whether alice
 * follows each.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Issue 7 (jobs 10 and 13): follow and unfollow forums and topics from the board, the forum list, topic rows and a topic's posts.</summary>
    public class FollowTests
    {
        /// <summary>
        /// The store behind the fixture's running service. Reading it directly shows what the
        /// service recorded, and readers here lock on this object first.
        /// </summary>
        static ForumService.Store Store { get { return AppFixture.Service.Store; } }

        /// <summary>
        /// Reads alice's followed forum ids when forum is true and her followed topic ids when
        /// false, and answers whether id is among them. The lock is taken on the same store object
        /// the other tests lock before touching it.
        /// </summary>
        static bool Follows(bool forum, int id)
        {
            lock (Store)
            {
                var alice = Store.Member("alice");
                return (forum ? alice.FollowForums : alice.FollowTopics).Contains(id);
            }
        }

        /// <summary>Waits until the row named so shows this follow icon (the icon follows the name in the row).</summary>
        static void RowShows(Android.StandIn.Device device, string name, string drawable)
        {
            // Matches the quoted name, anything left on its line, whitespace that may run onto the
            // next lines, then an ImageView with the given drawable. So the icon has to come right
            // after the name's line. The name is escaped but drawable is used as pattern text. The
            // closing \b keeps "follow" from matching a longer drawable such as "follow_x".
            var row = new Regex("\"" + Regex.Escape(name) + "\"[^\\n]*\\s+ImageView #\\w+ image=@drawable/" + drawable + "\\b");
            device.WaitFor(s => row.IsMatch(s));
        }

        static Android.StandIn.Device OnBoard()
        {
            var device = AppFixture.SignedIn();
            // Waiting for the board's first subforum title keeps later taps from landing before
            // the board has loaded.
            device.WaitFor("#FirstSubForumTitleText \"Bugs\"");
            return device;
        }

        /// <summary>Picks a frequency in the open follow dialog and follows.</summary>
        static string FollowInDialog(Android.StandIn.Device device, string toast)
        {
            device.WaitFor("dialog: \"Follow options\"");
            // Waiting for Daily to show ticked proves the tap took effect. The next two checks
            // show the other options were left as they were.
            device.Tap("Daily");
            var screen = device.WaitFor("RadioButton \"Daily\" [x]");
            Assert.Contains("RadioButton \"None\" [ ]", screen);
            Assert.Contains("CheckBox \"Follow anonymously\" [ ]", screen);
            device.Dialog("Follow");
            // Returns the screen that carries the toast, so callers may assert on it.
            return device.WaitFor("toast: " + toast);
        }

        static string ConfirmUnfollow(Android.StandIn.Device device, string what, string toast)
        {
            // The argument what is "forum" or "topic" and completes the prompt. Waiting for the
            // prompt before answering Yes keeps the tap on the dialog.
            device.WaitFor("\"Are you sure you want to stop following this " + what + "?\"");
            device.Dialog("Yes");
            return device.WaitFor("toast: " + toast);
        }

        [Fact]
        public void LongPressOnBoardForumFollowsAndAReloadShowsIt()
        {
            using (var device = OnBoard())
            {
                // Row 1 of the board is News, forum 1. A menu offering only Follow shows alice
                // does not follow it yet.
                device.LongRow(1);
                device.WaitFor("context menu: [Follow]");
                device.Context("Follow");
                var screen = FollowInDialog(device, "You are now following this forum");
                // The icon turning to unfollow and the store holding forum 1 together show that
                // the screen and the service agree.
                RowShows(device, "News", "unfollow");
                Assert.True(Follows(true, 1));

                // The forums of the category come fresh from the service.
                device.Row(0);
                screen = device.WaitFor("#header_text \"General\"");
                RowShows(device, "News", "unfollow");
            }
        }

        [Fact]
        public void LongPressInForumListUnfollowsAfterConfirmAndIconThereFollows()
        {
            using (var device = OnBoard())
            {
                // Row 0 of the board opens the General category. Its forum list has News at row 0
                // and Chit-chat, forum 2, at row 1. Chit-chat offers UnFollow because alice
                // follows it.
                device.Row(0);
                device.WaitFor("#header_text \"General\"");
                device.LongRow(1);
                device.WaitFor("context menu: [UnFollow]");
                device.Context("UnFollow");
                var screen = ConfirmUnfollow(device, "forum", "You are no longer following this forum");
                RowShows(device, "Chit-chat", "follow");
                Assert.False(Follows(true, 2));

                // The icon of the first row (News) follows it, and that row redraws.
                device.Tap("followLayout");
                screen = FollowInDialog(device, "You are now following this forum");
                RowShows(device, "News", "unfollow");
                Assert.True(Follows(true, 1));
            }
        }

        [Fact]
        public void TopicRowStarFollowsAndLongPressUnfollowsTheTopic()
        {
            using (var device = OnBoard())
            {
                // Row 2 of the board opens the forum whose topic list shows "Post your desk
                // setup". Waiting on that title means the stars are on screen.
                device.Row(2);
                device.WaitFor("#TopicNamePost \"Post your desk setup\"");
                // The first star is on "Board games night" (topic 7).
                device.Tap("FollowImageView");
                var screen = FollowInDialog(device, "You are now following this topic");
                // favorite_black_small marks a followed topic; favorite_char_small, checked below,
                // marks one that is not followed.
                RowShows(device, "Board games night", "favorite_black_small");
                Assert.True(Follows(false, 7));

                // Row 3 is the same topic, so after the star tap the menu offers UnFollow beside
                // Edit.
                device.LongRow(3);
                device.WaitFor("context menu: [Edit] [UnFollow]");
                device.Context("UnFollow");
                screen = ConfirmUnfollow(device, "topic", "You are no longer following this topic");
                RowShows(device, "Board games night", "favorite_char_small");
                Assert.False(Follows(false, 7));
            }
        }

        [Fact]
        public void PostsActionItemsAndHeaderStarUnfollowAndFollowTheTopic()
        {
            using (var device = OnBoard())
            {
                device.Row(2);
                device.WaitFor("#TopicNamePost \"Post your desk setup\"");
                // Row 9 opens topic 1, which alice follows, so the action bar offers Unfollow.
                device.Row(9);
                device.WaitFor("[Compose] [Unfollow]");
                device.Menu("Unfollow");
                var screen = ConfirmUnfollow(device, "topic", "You are no longer following this topic");
                // After unfollowing, the action item turns to Follow and the header star to the
                // grey drawable. Both flip back after following below.
                Assert.Contains("[Compose] [Follow]", screen);
                Assert.Contains("#follow_icon image=@drawable/star_dark_grey", screen);
                Assert.False(Follows(false, 1));

                device.Tap("follow_icon");
                screen = FollowInDialog(device, "You are now following this topic");
                Assert.Contains("[Compose] [Unfollow]", screen);
                Assert.Contains("#follow_icon image=@drawable/star_pink", screen);
                Assert.True(Follows(false, 1));
            }
        }
    }
}

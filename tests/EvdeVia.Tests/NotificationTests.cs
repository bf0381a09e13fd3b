/*
 * Drives the notifications screen as alice and checks it against the service through
 * MessengerTests.Service() and the fixture's store. OpenNotifications signs in, waits for the
 * badge to read 3, taps it and waits for the list. The tests cover the badge following the
 * service's count, and a tap marking a row read and opening its topic, post, profile or
 * conversation. They also cover a notification without a sender, deletes including a failed one
 * that puts the row back, and mark-all-as-read with the service running or stopped.
 */
using System.Linq;
using Android.StandIn;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Notifications (issue 10, jobs 6 and 34 of the app), acted out on the stand-in device as alice.</summary>
    public class NotificationTests
    {
        static Device OpenNotifications()
        {
            var device = AppFixture.SignedIn();
            // Waiting for the badge count before tapping it ensures the tap hits a loaded badge.
            // Waiting for "New friend" afterwards means the list has loaded.
            device.WaitFor("#notificationsText \"3\"");
            device.Tap("notificationsText");
            device.WaitFor(s => s.StartsWith("activity: NotificationsActivity") && s.Contains("\"New friend\""));
            return device;
        }

        [Fact]
        public void CountFollowsThePushedValueAndTappingItOpensNotifications()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.WaitFor("#notificationsText \"3\"");
                // Read elsewhere: the app's next service answer carries the new count.
                MessengerTests.Service().MarkNotificationAsRead(1);

                device.Tap("notificationsText");
                // Worked: 3 unread minus notification 1 leaves 2, which the badge shows once the
                // app's next call answers.
                var screen = device.WaitFor(s => s.StartsWith("activity: NotificationsActivity") && s.Contains("\"New friend\"") && s.Contains("#notificationsText \"2\""));
                Assert.Contains("action bar: \"Notifications\" [Mark All As Read]", screen);
                device.Back();
                // The main screen's badge also reads 2 after Back.
                screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("#notificationsText \"2\""));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void TapMarksReadAndOpensTopicPostProfileOrConversation()
        {
            using (var device = OpenNotifications())
            {
                var screen = device.Screen();
                // Rows by position: 0 is "New message", 1 opens a post in "Post your desk setup",
                // 2 is "New topic" (notification 1) and 3 is "New friend" (notification 3).
                Assert.Contains("[0] LinearLayout\n        UserImageView #member_pic image=", screen);
                // ForumTopicTitleFont marks an unread row and ForumTopicTitleFontReadable a read
                // one. The newline after the style keeps the first from matching the second.
                Assert.Contains("UserTextView #poster_name \"bob\"\n        TextView #LastPosterTime \"Nov 25, 2023\"\n        TextView #text_preview \"New message\" style=@style/ForumTopicTitleFont\n", screen);
                Assert.Contains("#text_preview \"New friend\" style=@style/ForumTopicTitleFontReadable", screen);

                // Tapping row 2 marks notification 1 read on the service, drops the badge from 3
                // to 2 and opens its topic.
                device.Row(2);
                device.WaitFor("#header_text \"Hello from Bob\"");
                Assert.True(MessengerTests.Service().GetNotifications().Data.Single(n => n.Id == 1).IsRead);
                Assert.Contains("#notificationsText \"2\"", device.Screen());
                device.Back();
                // Back on the list, the tapped row is redrawn in the read style.
                device.WaitFor("#text_preview \"New topic\" style=@style/ForumTopicTitleFontReadable");

                device.Row(1);
                // Row 1 opens the topic at its post, so the post's text is on screen.
                screen = device.WaitFor("#header_text \"Post your desk setup\"");
                Assert.Contains("\"Here is a photo of the cable mess under it.\"", screen);
                device.Back();
                device.WaitFor("\"New friend\"");

                // Row 3, "New friend", opens bob's profile.
                device.Row(3);
                device.WaitFor(s => s.StartsWith("activity: UserProfileActivity") && s.Contains("#UserProfile_UserNameTextView \"bob\""));
                device.Back();
                device.WaitFor("activity: NotificationsActivity");

                // Row 0 opens the Messenger on "Lunch on Friday". After that tap, every
                // notification is read on the service.
                device.Row(0);
                screen = device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && s.Contains("#header_text \"Lunch on Friday\""));
                Assert.True(MessengerTests.Service().GetNotifications().Data.All(n => n.IsRead));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void ANotificationWithoutSenderShowsNoMemberOnARedrawnRow()
        {
            using (var device = AppFixture.SignedIn())
            {
                // The notification goes to member 1 with no sender set, and is added straight to
                // the store under its lock.
                var store = AppFixture.Service.Store;
                // Sent by the board itself, so it has no sender.
                lock (store)
                    store.Notifications.Add(new ForumService.StoredNotification { Id = store.NextId(), To = 1, Date = ForumService.Store.Now, Type = "Topic", Item = 9, Title = "Board news", Text = "The board moves on Sunday" });
                device.Tap("notificationsText");
                device.WaitFor(s => s.StartsWith("activity: NotificationsActivity") && s.Contains("\"Board news\""));

                // Marking them read redraws the rows, each on another row's view.
                device.Menu("Mark All As Read");
                // The badge reads 0, and no row keeps the unread style, that is
                // ForumTopicTitleFont followed directly by a newline.
                var screen = device.WaitFor(s => s.Contains("#notificationsText \"0\"") && !s.Contains("ForumTopicTitleFont\n"));
                // The poster name on the "Board news" row stays empty after the redraw, two lines
                // above its title.
                Assert.Matches("UserTextView #poster_name\n.*\n.*#text_preview \"Board news\"", screen);

                // Nor does its name open a member's profile.
                device.Tap("poster_name");
                screen = device.WaitFor(s => true);
                // The tap leaves the notifications screen on top.
                Assert.StartsWith("activity: NotificationsActivity", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void DeleteRemovesTheNotificationOrPutsItBackWhenTheCallFails()
        {
            using (var device = OpenNotifications())
            {
                // Row 3 is "New friend", notification 3.
                device.LongRow(3);
                device.WaitFor("context menu: [Delete]");
                device.Context("Delete");
                device.Dialog("Yes");
                var screen = device.WaitFor("toast: Deleted");
                Assert.DoesNotContain("\"New friend\"", screen);
                // Notification 3 is gone from the service.
                Assert.DoesNotContain(3, MessengerTests.Service().GetNotifications().Data.Select(n => n.Id));

                // Gone from the service already: the app's delete fails and the row comes back.
                MessengerTests.Service().DeleteNotification(1);
                // With row 3 gone, row 2 is still "New topic", notification 1, which the service
                // no longer has, so the app's delete fails.
                device.LongRow(2);
                device.Context("Delete");
                device.Dialog("Yes");
                screen = device.WaitFor("toast: Notification was not deleted!");
                // The row is shown again after the failed call.
                Assert.Contains("\"New topic\"", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void MarkAllAsReadMarksEveryNotificationRead()
        {
            using (var device = OpenNotifications())
            {
                device.Menu("Mark All As Read");
                // Worked: three unread rows go to none and the badge to 0.
                var screen = device.WaitFor(s => s.Contains("#notificationsText \"0\"") && !s.Contains("ForumTopicTitleFont\n"));
                Assert.True(MessengerTests.Service().GetNotifications().Data.All(n => n.IsRead));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void MarkAllAsReadWithTheServiceDownShowsTheErrorAndClosesTheWaitDialog()
        {
            using (var device = OpenNotifications())
            {
                // Stopping the service makes the mark-all call fail.
                AppFixture.Service.Stop();
                device.Menu("Mark All As Read");
                device.WaitFor("dialog: \"Oops!\"");
                device.Dialog("Cancel");
                var screen = device.WaitFor(s => !s.Contains("\"Oops!\""));
                // The wait dialog is closed along with the error.
                Assert.DoesNotContain("progress:", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }
    }
}

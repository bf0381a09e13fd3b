/*
 * Drives the app's messenger as alice and compares the screen with the service. The service is
 * read through a new client from Service() or straight from the fixture's store under its lock.
 * OpenMessenger signs in and opens the messenger from the side menu. Tests then pick folders by
 * position with Navigate, tick rows or open conversations, and wait on screen text or toasts
 * before asserting. Several tests change the service behind the app's back: they create
 * conversations, delete a folder or stop the service. These check that the app reloads, puts a
 * failed deletion back or shows the error without a crash.
 */
using System;
using System.Linq;
using Android.StandIn;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>The messenger (issue 9, jobs 27-33 of the app), acted out on the stand-in device as alice.</summary>
    public class MessengerTests
    {
        /// <summary>
        /// A client of the running service with the app's session (the client keeps its keys in a
        /// static field), to read the service's state.
        /// </summary>
        internal static IJalleNiaServiceClient Service()
        {
            // Each call makes a new client for the URL in EVDEVIA_SERVICE_URL. The callback
            // receives that client, signs in as alice and returns the answer's Data.
            return new JalleNiaServiceClient(Environment.GetEnvironmentVariable("EVDEVIA_SERVICE_URL"),
                (failed, client) => client.Authenticate("alice", "alice123").Data, null);
        }

        static Device OpenMessenger()
        {
            var device = AppFixture.SignedIn();
            // Home opens the side menu, which the next wait confirms, so the Messenger entry can
            // be tapped.
            device.Home();
            device.WaitFor("side menu: open");
            device.Tap("Messenger");
            // The activity name alone could match before the list loads. The preview text of
            // "Lunch on Friday" shows the New folder has been listed.
            device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && s.Contains("Lunch on Friday at noon?"));
            return device;
        }

        [Fact]
        public void FolderDropDownListsFoldersWithCountsAndPickingOneListsItsConversations()
        {
            using (var device = OpenMessenger())
            {
                var screen = device.Screen();
                // The drop-down starts on position 0, New, of five entries. The later tests use 1
                // for My conversations, 2 for the folder holding a draft, 3 for Work and 4 for
                // Create folder... .
                Assert.Contains("list: selected 0 of 5", screen);
                // Bold marks an unread conversation. The count beside New is its unread count; the
                // one beside My conversations is its total.
                Assert.Contains("#textViewContent \"Lunch on Friday\" style=@style/SelectableItemBold", screen);
                Assert.Contains("#nameField \"New\"\n      TextView #folder_new_count \" 1  \"", screen);
                Assert.Contains("#nameField \"My conversations\"\n      TextView #folder_total_count \" 2 \"", screen);
                Assert.Contains("#nameField \"Work\"", screen);
                Assert.Contains("#nameField \"Create folder...\"", screen);
                // "Welcome aboard" is only in My conversations, so it must not show while New is
                // listed.
                Assert.DoesNotContain("Welcome aboard", screen);

                // Four more conversations make "My conversations" two pages (of five); the short
                // list loads the second at once.
                for (int i = 1; i <= 4; i++)
                    Service().CreateConversation("Note " + i, "Text " + i, new[] { "bob" }, null, new string[0]);
                device.Navigate(1);
                screen = device.WaitFor("\"Welcome aboard\"");
                // Worked: 2 starting conversations plus 4 new ones make 6, one more than a page of
                // five. So "rows 0-5 of 6" with "Welcome aboard" on screen means the second page
                // was fetched.
                Assert.Contains("rows 0-5 of 6", screen);
                Assert.Contains("\"Lunch on Friday\"", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void CreateFolderAddsItBeforeTheCreateEntryAndDeleteRemovesItOrPutsItBackWhenTheCallFails()
        {
            using (var device = OpenMessenger())
            {
                // Position 4 is the Create folder... entry, which opens the create dialog instead
                // of listing conversations.
                device.Navigate(4);
                device.WaitFor("dialog: \"Create a folder\"");
                device.Type("etFolderName", "Family");
                device.Dialog("Create");
                var screen = device.WaitFor("toast: Folder has been created");
                // Family lands at position 4, pushing Create folder... to 5, and shows an empty
                // total count.
                Assert.Contains("#nameField \"Family\"\n      TextView #folder_total_count\n    [5] LinearLayout\n      TextView #nameField \"Create folder...\"", screen);
                Assert.Contains("Family", Service().GetFolders().Select(f => f.Name));

                // Deleting the new folder selects the folder before it, not the create entry.
                device.Navigate(4);
                // Position 4 is now Family. The wait also needs [Delete], so the menu item exists
                // before it is tapped.
                device.WaitFor(s => s.Contains("list: selected 4 of 6") && s.Contains("[Delete]"));
                device.Menu("Delete");
                device.Dialog("Yes");
                screen = device.WaitFor("toast: The folder has been deleted...");
                // Worked: six entries become five and the selection moves from 4 to 3, Work. No
                // dialog may be left open.
                Assert.Contains("list: selected 3 of 5", screen);
                Assert.DoesNotContain("dialog:", screen);
                Assert.DoesNotContain("#nameField \"Family\"", screen);
                Assert.DoesNotContain("Family", Service().GetFolders().Select(f => f.Name));

                // The folder goes away on the service first: the app's delete fails and puts it back.
                Service().DeleteFolder(Service().GetFolders().Single(f => f.Name == "Work").Key);
                // Delete acts on the selected folder, Work, which the service no longer has, so
                // the app's call fails.
                device.Menu("Delete");
                device.Dialog("Yes");
                screen = device.WaitFor("toast: Failed to delete the folder!");
                // The Work row is back in the drop-down after the failure.
                Assert.Contains("#nameField \"Work\"", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void ConversationWithoutMessagesIsListedWithItsStarter()
        {
            using (var device = OpenMessenger())
            {
                // The conversation is written straight into the store, under its lock, so it has
                // participants but no messages. Member 2 is its starter.
                var store = AppFixture.Service.Store;
                lock (store)
                    store.Conversations.Add(new ForumService.StoredConversation
                    {
                        Id = store.NextId(), Starter = 2, Subject = "Nothing said yet",
                        Participants = { new ForumService.StoredParticipant { Member = 1, Folder = "myconvo", Read = true }, new ForumService.StoredParticipant { Member = 2, Folder = "myconvo", Read = true } }
                    });
                // Also accepting CRASH ends the wait at once if the app fails, so the next
                // assertion reports the crash instead of a timeout.
                device.Navigate(1);
                var screen = device.WaitFor(s => s.Contains("\"Nothing said yet\"") || s.Contains("CRASH"));
                Assert.DoesNotContain("CRASH", screen);
                // With no messages, the row still names bob, the starter, two lines above the
                // subject.
                Assert.Matches("#textViewPosterName \"bob\"\n.*\n.*#textViewContent \"Nothing said yet\"", screen);
            }
        }

        [Fact]
        public void TickedConversationsAreMovedMutedAndDeletedOnTheService()
        {
            using (var device = OpenMessenger())
            {
                device.Navigate(1);
                device.WaitFor("\"Welcome aboard\"");
                // The first checkbox ticks "Lunch on Friday", the conversation acted on below.
                device.Tap("selector_checkbox");
                device.WaitFor("action mode:");
                device.Menu("Disable notifications for selected messages");
                device.WaitFor("toast: Notifications are disable");
                // The service's copy of the ticked conversation now has notifications off.
                Assert.False(Service().GetConversations("myconvo").Data.Single(c => c.Subject == "Lunch on Friday").Notifications);

                device.Menu("Move");
                var screen = device.WaitFor("dialog: \"Select destination folder\"");
                // Work is the only destination the dialog offers.
                Assert.Contains("rows 0-0 of 1\n    [0] LinearLayout\n      TextView #nameField \"Work\"", screen);
                device.Tap("Work");
                // Waits until the moved row has left My conversations and the dialog has closed.
                screen = device.WaitFor(s => !s.Contains("\"Lunch on Friday\"") && !s.Contains("dialog:"));
                // Work's total goes up to 2, and on the service the conversation sits in the
                // folder with key f1.
                Assert.Contains("#nameField \"Work\"\n      TextView #folder_total_count \" 2 \"", screen);
                Assert.Contains("Lunch on Friday", Service().GetConversations("f1").Data.Select(c => c.Subject));

                // Only "Welcome aboard" is left, so the first checkbox now ticks it.
                device.Tap("selector_checkbox");
                device.WaitFor("action mode:");
                device.Menu("Delete");
                device.Dialog("Yes");
                screen = device.WaitFor(s => !s.Contains("\"Welcome aboard\""));
                // Worked: of 2 conversations in My conversations, one was moved and one deleted,
                // leaving none on the service.
                Assert.Empty(Service().GetConversations("myconvo").Data);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void BackClearsTheTicksSoUntickingTheOnlyTickedRowEndsTheSelection()
        {
            using (var device = OpenMessenger())
            {
                device.Navigate(1);
                device.WaitFor("\"Welcome aboard\"");
                device.Tap("selector_checkbox");
                device.WaitFor("action mode:");
                // Back must end the action mode and also clear the tick. Otherwise the next tap
                // would add to an old selection rather than start a new one.
                device.Back();
                device.WaitFor(s => !s.Contains("action mode:"));

                device.Tap("selector_checkbox");
                device.WaitFor("action mode:");
                // Unticking the one ticked row leaves nothing selected, which has to end the
                // action mode.
                device.Tap("selector_checkbox");
                // A predicate that accepts any screen hands back the next screen read, without
                // waiting for any text.
                var screen = device.WaitFor(s => true);
                Assert.DoesNotContain("action mode:", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void MarkAllAsReadInNewMarksTheConversationsRead()
        {
            using (var device = OpenMessenger())
            {
                // While New is shown, the action bar offers Mark All As Read.
                device.WaitFor("[Mark All As Read]");
                device.Menu("Mark All As Read");
                var screen = device.WaitFor("toast: Conversations has been marked as read");
                // New is empty on the service and every conversation in My conversations is read.
                Assert.Empty(Service().GetConversations("new").Data);
                Assert.True(Service().GetConversations("myconvo").Data.All(c => c.IsRead));
                // A newline right after folder_new_count means the count next to New is now empty.
                screen = device.WaitFor("#nameField \"New\"\n      TextView #folder_new_count\n");
                // The trailing newline stops SelectableItemBold from matching, so this proves the
                // row is no longer bold.
                Assert.Contains("#textViewContent \"Lunch on Friday\" style=@style/SelectableItem\n", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void ConversationShowsMessagesAndReplyDeleteAndReportReachTheService()
        {
            using (var device = OpenMessenger())
            {
                device.Navigate(1);
                device.WaitFor("\"Welcome aboard\"");
                // Row 1 of My conversations opens "Welcome aboard", which is conversation 1 on the
                // service.
                device.Row(1);
                var screen = device.WaitFor("#header_text \"Welcome aboard\"");
                Assert.Contains("action bar: \"Messenger\" [Compose]", screen);
                Assert.Contains("TextView \"Welcome aboard, Bob!\"", screen);
                Assert.Contains("#textViewPosterName \"bob\"", screen);

                device.Menu("Compose");
                device.WaitFor("activity: MessageEditActivity");
                device.Type("contentEditText", "See you at lunch");
                device.Menu("Send");
                screen = device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && s.Contains("TextView \"See you at lunch\""));
                // The reply is stored on the service in conversation 1.
                Assert.Contains("See you at lunch", Service().GetConversationMessages(1).Data.Select(m => m.Content));

                // Tapping her own first message quotes it and offers Delete.
                device.Row(0);
                screen = device.WaitFor("activity: MessageEditActivity");
                // The editor holds alice's message wrapped in a quote tag that carries her name
                // and the message's timestamp.
                Assert.Contains("\"[quote name='alice' timestamp='1699100000']Welcome aboard, Bob![/quote]\"", screen);
                device.Menu("Delete");
                device.Dialog("Yes");
                // Returns once the messenger is back and the deleted text is gone.
                screen = device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && !s.Contains("\"Welcome aboard, Bob!\""));
                Assert.Contains("toast: Message has been deleted...", screen);
                Assert.DoesNotContain("Welcome aboard, Bob!", Service().GetConversationMessages(1).Data.Select(m => m.Content));

                // bob's message can be reported.
                device.Row(0);
                device.WaitFor("activity: MessageEditActivity");
                device.Menu("Report");
                device.WaitFor("activity: MessageReportActivity");
                device.Type("reportText", "Spam");
                device.Tap("report_ok");
                // Sending the report returns to the message editor.
                screen = device.WaitFor(s => s.StartsWith("activity: MessageEditActivity"));
                // The store, read under its lock, holds the report as its only entry.
                lock (AppFixture.Service.Store)
                    Assert.Contains("by alice: Spam", AppFixture.Service.Store.Reports.Single());
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void ReportWithoutConnectionShowsTheErrorAndStaysOnTheReport()
        {
            using (var device = OpenMessenger())
            {
                device.Navigate(1);
                device.WaitFor("\"Welcome aboard\"");
                // Row 1 opens "Welcome aboard". Inside it, row 1 is the reply "Thanks, glad to be
                // here.", which is reported below.
                device.Row(1);
                device.WaitFor("TextView \"Thanks, glad to be here.\"");
                device.Row(1);
                device.WaitFor("activity: MessageEditActivity");
                device.Menu("Report");
                device.WaitFor("activity: MessageReportActivity");
                device.Type("reportText", "Spam");

                // Stopping the service only now lets the screens load first and makes the report
                // call fail.
                AppFixture.Service.Stop();
                device.Tap("report_ok");
                device.WaitFor("dialog: \"Oops!\"");
                device.Dialog("Cancel");
                // Waits until the error dialog and the progress indicator are both gone and the
                // report screen is on top.
                var screen = device.WaitFor(s => s.StartsWith("activity: MessageReportActivity") && !s.Contains("progress:") && !s.Contains("dialog:"));
                // The typed text survives the failure, so the report can be sent again.
                Assert.Contains("#reportText \"Spam\"", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void NewConversationIsSentAndADraftOpensBackInTheEditor()
        {
            using (var device = OpenMessenger())
            {
                device.Navigate(1);
                device.WaitFor("\"Welcome aboard\"");
                device.Menu("Start Conversation");
                device.WaitFor("activity: ConversationEditActivity");
                // Only "bo" is typed. The service check below shows the recipient became bob.
                device.Type("recipientNameAutoCompleteTextView", "bo");
                device.Type("subjectEditText", "Board meeting");
                device.Type("contentEditText", "Tuesday at ten");
                device.Tap("PostButton");
                device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && s.Contains("\"Board meeting\""));
                var sent = Service().GetConversations("myconvo").Data.Single(c => c.Subject == "Board meeting");
                Assert.Equal("bob", sent.To.Name);

                // Position 2 lists "Ideas for the board", a draft that opens back in the
                // conversation editor with its fields filled in.
                device.Navigate(2);
                device.WaitFor("\"Ideas for the board\"");
                device.Row(0);
                var screen = device.WaitFor(s => s.StartsWith("activity: ConversationEditActivity") && s.Contains("#recipientNameAutoCompleteTextView \"bob\""));
                Assert.Contains("#subjectEditText \"Ideas for the board\"", screen);
                Assert.Contains("#contentEditText \"A forum for recipes, maybe?\"", screen);

                device.Type("subjectEditText", "Board ideas");
                // Saving with a new subject updates the draft; Single would fail the test if a
                // second draft had been added.
                device.Tap("imageButtonSave");
                device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && s.Contains("\"Board ideas\""));
                Assert.Equal("Board ideas", Service().GetConversations("drafts").Data.Single().Subject);
                Assert.DoesNotContain("CRASH", device.Screen());
            }
        }

        [Fact]
        public void SideMenuBringsTheOpenMessengerBackWithFreshFolderCounts()
        {
            using (var device = OpenMessenger())
            {
                // Notifications opens on top of the Messenger.
                device.Tap("notificationsText");
                device.WaitFor("activity: NotificationsActivity");
                // Sent meanwhile from elsewhere: the Messenger brought back reloads its folders.
                Service().CreateConversation("Board meeting", "Tuesday at ten", new[] { "bob" }, null, new string[0]);

                device.SideMenu();
                device.WaitFor("side menu: open");
                device.Tap("Messenger");
                // Worked: My conversations held 2, and the conversation sent meanwhile makes 3, so
                // the folders were loaded again.
                var screen = device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && s.Contains("#nameField \"My conversations\"\n      TextView #folder_total_count \" 3 \""));
                // The stack holds a single Messenger, now above Notifications.
                Assert.Contains("[stack: MainActivity > NotificationsActivity > MessengerActivity]", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }
    }
}

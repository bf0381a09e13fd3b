/*
 * Drives the signed-in app through search and the two side-menu lists, Content I Follow and New
 * Content, by reading the device screen as a text dump. Each test gets its own device from
 * AppFixture.SignedIn, and the using block disposes it at the end. WaitFor blocks until the screen
 * holds a text or passes a predicate, then returns that screen, so the assertions that follow
 * check a settled screen. Marked reads the side menu to tell which row carries the selected
 * background.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Jobs 23–25 of the app (search, Content I Follow, New Content), acted out on the stand-in device.</summary>
    public class SearchTests
    {
        static bool Marked(string screen, string menuRow)
        {
            // The pattern needs three lines in a row: the selector-title background line, any one
            // line (since . does not match a newline), then the menu row's TextView with the exact
            // quoted text. For example, with "New Content" it matches only when that background
            // sits two lines above TextView #menuListItemText "New Content". menuRow goes into the
            // pattern unescaped.
            return Regex.IsMatch(screen, @"bg=@drawable/list_item_selector_title\n.*\n\s*TextView #menuListItemText """ + menuRow + @"""");
        }

        [Fact]
        public void SearchActionShowsGroupedResultsWhoseTopicRowOpens()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.Menu("Search");
                device.WaitFor("search box open");
                device.Search("bob");

                // The USERS header only shows once results arrive, so the layout checks below do
                // not run against an empty list.
                var screen = device.WaitFor(s => s.Contains("\"USERS\""));
                Assert.StartsWith("activity: SearchActivity", screen);
                Assert.Contains("action bar: \"Search Results\"", screen);
                // Row 0 is the FORUMS group header with its count, row 1 is the topic hit, and row
                // 3 is a member row with a photo.
                Assert.Contains("[0] LinearLayout\n        TextView #search_data_type_text_view \"FORUMS\"\n        TextView #search_total_results_text_view \"1\"", screen);
                Assert.Contains("[1] LinearLayout\n        TextView #TopicNamePost \"Hello from Bob\"", screen);
                Assert.Contains("[3] LinearLayout\n        UserImageView #search_result_member_photo", screen);

                // Row 1 is the topic hit. The wait is for its opening post's text, which shows
                // that the topic itself opened.
                device.Row(1);
                screen = device.WaitFor("\"Hello everyone, I am Bob.\"");
                Assert.Contains("#header_text \"Hello from Bob\"", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void NextPageOfSearchAddsOnlyTheRowsNotShownYet()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.Search("a");
                device.WaitFor("\"mallory\"");

                // Scrolling to the end loads the next page. Because mallory and the USERS header
                // each occur exactly once, rows already shown were not added a second time.
                device.Scroll("end");
                var screen = device.WaitFor("\"Welcome to the board\"");
                Assert.Single(Regex.Matches(screen, "#TopicNamePost \"mallory\""));
                Assert.Single(Regex.Matches(screen, "\"USERS\""));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void ContentIFollowListsTheFollowedTopicsAndMarksTheMenu()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.SideMenu();
                device.WaitFor("side menu: open");
                device.Tap("Content I Follow");

                // Both conditions are needed, because the activity can show before its count view
                // is filled.
                var screen = device.WaitFor(s => s.StartsWith("activity: ContentIFollowActivity") && s.Contains("#search_total_results_text_view"));
                Assert.Contains("action bar: \"Content I Follow\"", screen);
                Assert.Contains("#search_total_results_text_view \"1\"", screen);
                Assert.Contains("#TopicNamePost \"Post your desk setup\"", screen);

                device.SideMenu();
                Assert.True(Marked(device.WaitFor("side menu: open"), "Content I Follow"));
            }
        }

        [Fact]
        public void NewContentListsUnreadTopicsAndMarksTheMenu()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.SideMenu();
                device.WaitFor("side menu: open");
                device.Tap("New Content");

                var screen = device.WaitFor(s => s.StartsWith("activity: NewContentActivity") && s.Contains("#search_total_results_text_view"));
                Assert.Contains("action bar: \"New Content\"", screen);
                // Eleven unread topics are expected in the service's data.
                Assert.Contains("#search_total_results_text_view \"11\"", screen);

                device.SideMenu();
                Assert.True(Marked(device.WaitFor("side menu: open"), "New Content"));
            }
        }
    }
}

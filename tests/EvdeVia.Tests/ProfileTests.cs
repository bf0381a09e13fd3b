/*
 * Reaches member profiles from the side menu, the user search, a profile's friends list, and
 * member names or photos in result lists, then checks what each profile shows. Profile waits until
 * the profile screen names the expected member and its list has rendered, then returns that
 * screen. Some checks also read the activity stack to tell whether a tap opened another profile.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Job 35 of the app (member profiles) and the ways to reach one, acted out on the stand-in device.</summary>
    public class ProfileTests
    {
        static string Profile(Android.StandIn.Device device, string name)
        {
            // Requiring "#android:list rows" as well keeps callers from asserting before the
            // profile's list has rendered.
            return device.WaitFor(s => s.StartsWith("activity: UserProfileActivity") && s.Contains("#UserProfile_UserNameTextView \"" + name + "\"")
                && s.Contains("#android:list rows"));
        }

        [Fact]
        public void MyProfileShowsHeaderOverviewFeedAndFriendsWhoseRowsOpenProfiles()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.SideMenu();
                device.WaitFor("side menu: open");
                device.Tap("My Profile");

                var screen = Profile(device, "alice");
                // The star marks Overview as the open tab.
                Assert.Contains("tabs: *\"Overview\" \"Status updates\" \"Friends\"", screen);
                Assert.Contains("#UserProfile_HeaderJoinedDateTextView \"Jan 01, 2023\"", screen);
                Assert.Contains("#textViewHeader \"About alice\"", screen);
                Assert.Contains("#nameTextView \"Title\"\n          TextView #valueTextView \"Board keeper\"", screen);
                // Tapping the status line shows the status text in a toast.
                device.Tap("UserProfile_StatusTextView");
                Assert.Contains("toast: Back from holiday", device.WaitFor("toast:"));
                device.SideMenu();
                // In the side menu, the My Profile entry carries the title selector background.
                Assert.Matches(@"bg=@drawable/list_item_selector_title\n.*\n\s*TextView #menuListItemText ""My Profile""", device.WaitFor("side menu: open"));
                // Back closes the side menu and leaves the profile open for the tab taps.
                device.Back();

                device.Tap("Status updates");
                device.WaitFor("#textViewStatusText \"Tidying the forum index today\"");
                device.Tap("Friends");
                device.WaitFor("#UserProfile_FragmentFriendsHeaderTextView \"YOUR FRIENDS\"");
                // Row 0 of the friends list opens no profile and no dialog, so the stack keeps a
                // single profile.
                device.Row(0);
                device.WaitIdle();
                screen = device.Screen();
                Assert.Contains("[stack: MainActivity > UserProfileActivity]", screen);
                Assert.DoesNotContain("dialog:", screen);
                device.Row(1);
                // Row 1 opens bob's profile on top of alice's.
                screen = Profile(device, "bob");
                Assert.Contains("[stack: MainActivity > UserProfileActivity > UserProfileActivity]", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void FindUserContentListsTheTopicsThatMemberPostedIn()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.Search("bob");
                device.WaitFor("\"USERS\"");
                // Row 3 of the results, under USERS, opens bob's profile.
                device.Row(3);
                Profile(device, "bob");

                device.Menu("Find user content");

                // Find user content opens a list titled "User Follow" with a results total. It
                // holds "Hello from Bob" but not "Board games night".
                var screen = device.WaitFor(s => s.StartsWith("activity: ContentIFollowActivity") && s.Contains("#search_total_results_text_view"));
                Assert.Contains("action bar: \"User Follow\"", screen);
                Assert.Contains("#search_total_results_text_view \"7\"", screen);
                Assert.Contains("\"Hello from Bob\"", screen);
                Assert.DoesNotContain("\"Board games night\"", screen);
            }
        }

        [Fact]
        public void TapOnAMemberNameOrAvatarInAListOpensTheProfile()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.Search("desk");
                device.WaitFor("#last_user_name \"bob\"");

                // Tapping the last poster's name on a search result opens that member's profile.
                device.Tap("last_user_name");
                Profile(device, "bob");
                device.Back();

                device.Search("alice");
                device.WaitFor("#search_result_member_photo");
                // The member photo in a user search result also opens the profile.
                device.Tap("search_result_member_photo");
                var screen = Profile(device, "alice");
                Assert.DoesNotContain("CRASH", screen);
            }
        }
    }
}

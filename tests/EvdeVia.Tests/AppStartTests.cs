/*
 * Acts out app start, signing in and the side menu on Android.StandIn.Device, with each test
 * starting a fresh app and service from AppFixture. Tests read the screen dump as text: the
 * current activity first, then views by id and text, dialogs, the side menu and anything sent
 * outside the app.
 */
using System;
using System.Linq;
using JalleNia.Mobile.SharedCode;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Jobs 1, 2 and 5 of the app (start, log in, side menu), acted out on the stand-in device.</summary>
    public class AppStartTests
    {
        [Fact]
        public void StartWithoutSessionShowsLoginOverMainScreen()
        {
            using (var device = AppFixture.StartApp())
            {
                var screen = device.WaitFor("activity: LoginActivity");

                // With no stored session, the login activity is pushed over the main one, which
                // stays below it on the back stack.
                Assert.Contains("[stack: MainActivity > LoginActivity]", screen);
                Assert.Contains("EditText #userNameText", screen);
                Assert.Contains("EditText #passwordText", screen);
                Assert.Contains("Button #buttonSignIn \"Sign in\"", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void LoginShowsBoardIndexAndNotificationCount()
        {
            using (var device = AppFixture.SignedIn())
            {
                // Waiting for both the notification count and the last category, Help, makes sure
                // the board and the count have both loaded before anything is checked.
                var screen = device.WaitFor(s => s.Contains("#notificationsText \"3\"") && s.Contains("Help"));

                Assert.StartsWith("activity: MainActivity\n", screen);
                Assert.Contains("action bar: \"Community\"", screen);
                foreach (var name in new[] { "General", "News", "Chit-chat", "Support", "Help" })
                    Assert.Contains("\"" + name + "\"", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void WrongPasswordShowsLoginFailedWithServerMessage()
        {
            using (var device = AppFixture.StartApp())
            {
                device.WaitFor("activity: LoginActivity");
                device.Type("userNameText", "alice");
                device.Type("passwordText", "wrong");
                // Signs in through the keyboard action on the password field instead of the
                // button.
                device.Ime("passwordText");

                // The dialog carries the service's own message, and the app stays on login.
                var screen = device.WaitFor("dialog: \"Login failed\"");
                Assert.Contains("Wrong user name or password.", screen);
                Assert.StartsWith("activity: LoginActivity", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void LoginWithoutConnectionShowsTheErrorAndSignsInOnceItIsBack()
        {
            using (var device = AppFixture.StartApp())
            {
                // The port of the URL the app already uses, so the restarted service is reachable
                // without restarting the app.
                var port = new Uri(Config.ServiceUrl).Port;
                device.WaitFor("activity: LoginActivity");
                device.Type("userNameText", "alice");
                device.Type("passwordText", "alice123");

                AppFixture.Service.Stop();
                device.Tap("buttonSignIn");
                device.WaitFor("dialog: \"Oops!\"");
                device.Dialog("Cancel");
                // After Cancel, login is back with no progress or dialog, and the typed fields are
                // kept, since the second tap signs in without retyping.
                device.WaitFor(s => s.StartsWith("activity: LoginActivity") && !s.Contains("progress:") && !s.Contains("dialog:"));

                AppFixture.Service.Start(port);
                device.Tap("buttonSignIn");
                var screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("\"Help\""));
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void BannedMemberGetsBannedDialogWhoseConfirmOpensMailChooser()
        {
            using (var device = AppFixture.StartApp())
            {
                device.WaitFor("activity: LoginActivity");
                device.Type("userNameText", "mallory");
                device.Type("passwordText", "mallory123");
                device.Tap("buttonSignIn");
                device.WaitFor("dialog: \"Account is banned\"");

                // Confirming the ban dialog hands a mail to a chooser outside the app, addressed
                // to the moderators.
                device.Dialog("Yes");

                var screen = device.WaitFor("outside the app:");
                Assert.Contains("android.intent.action.CHOOSER", screen);
                Assert.Contains("android.intent.action.SEND", screen);
                Assert.Contains("moderators@example.org", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }

        [Fact]
        public void HomeTogglesSideMenuWithSectionsAndVersionAndOnlyAnotherSectionClosesIt()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.Home();
                var screen = device.WaitFor("side menu: open");
                foreach (var row in new[] { "My Profile", "Messenger", "Community", "New Content", "Content I Follow", "Settings" })
                    Assert.Contains(row, screen);
                Assert.Contains("#main_menu_version_name_textview \"1.0\"", screen);
                Assert.DoesNotContain("CRASH", screen);

                // Home toggles the menu and SideMenu() opens it as well. Tapping Community, the
                // section already shown, leaves the menu open.
                device.Home();
                device.WaitFor("side menu: closed");

                device.SideMenu();
                device.WaitFor("side menu: open");
                device.Tap("Community");
                screen = device.WaitFor("side menu: open");
                Assert.StartsWith("activity: MainActivity\n", screen);

                // Opening Settings from the menu and coming back leaves the main screen with the
                // menu closed.
                device.Tap("Settings");
                device.WaitFor("activity: SettingsActivity");
                device.Back();
                device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("side menu: closed"));
            }
        }
    }
}

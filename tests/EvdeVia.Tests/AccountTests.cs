/*
 * Drives the app's account screens through Android.StandIn.Device and checks the forum service's
 * side with a separate JalleNiaServiceClient. Each test gets a freshly started app and a reset
 * service from AppFixture. It then taps, types and waits for text to appear on the screen dump;
 * WaitFor returns the screen it matched, and later assertions inspect that screen. Some tests stop
 * and restart AppFixture.Service on the port the app already uses, so that calls fail partway
 * through a flow. Others change the service's data behind the app's back to provoke a refusal.
 */
using System;
using System.Collections.Generic;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using Xunit;

namespace EvdeVia.Tests
{
    /// <summary>Jobs 3, 4, 26 and 36 (registration, reset password, settings, error dialogs) on the stand-in device.</summary>
    public class AccountTests
    {
        /// <summary>
        /// A disabled button shows as "#RegisterNewAccountButton [disabled]", so waiting for the
        /// caption right after the id waits for the checks to let Register through.
        /// </summary>
        const string RegisterEnabled = "Button #RegisterNewAccountButton \"Register\"";

        /// <summary>
        /// A client of its own, pointed at the URL the app uses, so a test can register or
        /// authenticate directly against the service and see what it stored, apart from the app's
        /// screens.
        /// </summary>
        static JalleNiaServiceClient Service()
        {
            return new JalleNiaServiceClient(Config.ServiceUrl, null, null);
        }

        /// <summary>
        /// The registration screen counts as ready only when its spinner has three items, which is
        /// when the custom fields have come from the service; tests that need the screen with the
        /// service down start the app themselves.
        /// </summary>
        static Android.StandIn.Device OpenRegistration()
        {
            var device = AppFixture.StartApp();
            device.WaitFor("activity: LoginActivity");
            device.Tap("buttonRegistration");
            device.WaitFor(s => s.StartsWith("activity: RegistrationActivity") && s.Contains("Spinner (3 items)"));
            return device;
        }

        /// <summary>
        /// The confirmation gets the same text as the password so that the mismatch check passes.
        /// </summary>
        static void FillIn(Android.StandIn.Device device, string email, string user, string password)
        {
            device.Type("EmailEdit", email);
            device.Type("UserNameEdit", user);
            device.Type("PasswordEdit", password);
            device.Type("PasswordConfirmationEdit", password);
        }

        [Fact]
        public void RegisterShowsCustomFieldsAndLogsTheNewMemberIn()
        {
            using (var device = OpenRegistration())
            {
                var screen = device.Screen();
                Assert.Contains("EditText hint=\"Location\"", screen);
                Assert.Contains("TextView \"How did you find us: \"", screen);

                // The user name and password hold non-ASCII letters, and the two Authenticate
                // calls below show that the service tells "zoë123" apart from "zoé123".
                FillIn(device, "zoe@example.org", "zoë", "zoë123");
                device.WaitFor(RegisterEnabled);
                device.Tap("RegisterNewAccountButton");

                // Registration ends on the main screen with a toast, and the new member becomes
                // the application's current user without a separate sign-in.
                screen = device.WaitFor(s => s.StartsWith("activity: MainActivity\n") && s.Contains("toast: Successfully registered!"));
                Assert.DoesNotContain("CRASH", screen);
                Assert.Equal("zoë", ((NorrimexApplication)Android.App.Application.Context).CurrentUser.Name);
                Assert.True(Service().Authenticate("zoë", "zoë123").Success);
                Assert.False(Service().Authenticate("zoë", "zoé123").Success);
            }
        }

        [Fact]
        public void RegistrationChecksMarkEachFieldAndHoldRegisterBack()
        {
            using (var device = OpenRegistration())
            {
                // A failed check turns its image to the busy drawable; tapping that image shows a
                // toast with the reason, which this waits for.
                Action<string, string> shows = (image, why) =>
                {
                    device.WaitFor("#" + image + " image=@android:drawable/presence_busy");
                    device.Tap(image);
                    device.WaitFor("toast: " + why);
                };

                // Each step breaks one rule in turn: an address without @, an address and a name
                // already taken in the seed data, a two-character password under the
                // three-character minimum, and a confirmation that differs by one letter.
                device.Type("EmailEdit", "carol");
                shows("EmailValidImage", "Not a valid email address");
                device.Type("EmailEdit", "alice@example.org");
                shows("EmailValidImage", "This e-mail address is already registered.");
                device.Type("UserNameEdit", "alice");
                shows("UserNameValidImage", "The user name alice is taken.");
                device.Type("PasswordEdit", "ab");
                shows("PasseordValidImage", "The password must be between 3 and 32 characters long.");
                device.Type("PasswordEdit", "abc");
                device.Type("PasswordConfirmationEdit", "abd");
                shows("PasswordConfirmationValidImage", "Passwords do not match");

                // With a valid address and name both images turn online, yet Register stays
                // disabled, because the confirmation "abd" still differs from "abc".
                device.Type("EmailEdit", "carol@example.org");
                device.Type("UserNameEdit", "carol");
                device.WaitFor("#UserNameValidImage image=@android:drawable/presence_online");
                Assert.Contains("#EmailValidImage image=@android:drawable/presence_online", device.Screen());
                Assert.Contains("#RegisterNewAccountButton [disabled]", device.Screen());

                device.Type("PasswordConfirmationEdit", "abc");
                device.WaitFor(RegisterEnabled);

                // A field that is made wrong again holds Register back again.
                device.Type("EmailEdit", "carol");
                device.WaitFor("#RegisterNewAccountButton [disabled]");
            }
        }

        [Fact]
        public void FailedServiceCallsShowTheErrorAndLeaveRegistrationUsable()
        {
            // Starts the app directly because OpenRegistration would wait for custom fields that
            // cannot load with the service stopped.
            using (var device = AppFixture.StartApp())
            {
                // The service is restarted on this port, the one in the URL the app already holds,
                // so the app reaches it again without a restart.
                var port = new Uri(Config.ServiceUrl).Port;
                // The screen counts as usable again once no progress indicator or dialog is left
                // over it.
                Func<string, bool> usable = s => s.StartsWith("activity: RegistrationActivity") && !s.Contains("progress:") && !s.Contains("dialog:");
                device.WaitFor("activity: LoginActivity");

                // No connection while the custom fields load.
                AppFixture.Service.Stop();
                device.Tap("buttonRegistration");
                device.WaitFor("dialog: \"Oops!\"");
                // Cancel on the error dialog leaves the registration screen open, even though its
                // custom fields never loaded.
                device.Dialog("Cancel");
                device.WaitFor(usable);

                // A check that fails does not hold back the later ones.
                device.Type("EmailEdit", "dave@example.org");
                device.WaitFor("dialog: \"Oops!\"");
                device.Dialog("Cancel");
                // With the service back, the next entries are checked normally and Register gets
                // enabled.
                AppFixture.Service.Start(port);
                FillIn(device, "carol@example.org", "carol", "carol1");
                device.WaitFor(RegisterEnabled);

                // Stopping the service again makes the Register call itself fail, and the screen
                // must come back usable rather than close.
                AppFixture.Service.Stop();
                device.Tap("RegisterNewAccountButton");
                device.WaitFor("dialog: \"Oops!\"");
                device.Dialog("Cancel");
                device.WaitFor(usable);
            }
        }

        [Fact]
        public void RegisterRefusedByServiceShowsItsMessageAndStays()
        {
            using (var device = OpenRegistration())
            {
                FillIn(device, "dave@example.org", "dave", "dave12");
                device.WaitFor(RegisterEnabled);
                // Someone else takes the name after it was checked.
                var other = Service().RegisterUser("dave2@example.org", "dave", "other1",
                    new List<CustomField> { new CustomField { Key = "field_2", Value = "other" } });
                // The name "dave" is registered straight through the service with another address,
                // another password and a value for field_2. This makes the service, not the app's
                // checks, refuse the tap below.
                Assert.True(other.Success);

                device.Tap("RegisterNewAccountButton");

                // The refusal appears as a toast carrying the service's message, and the app stays
                // on registration.
                var screen = device.WaitFor("toast: The user name dave is taken.");
                Assert.StartsWith("activity: RegistrationActivity", screen);
                // The app's password "dave12" must not work, so the refused registration stored
                // nothing under it.
                Assert.False(Service().Authenticate("dave", "dave12").Success);
            }
        }

        [Fact]
        public void TermsLinkOpensTosViewAndCancelAsksFirst()
        {
            using (var device = OpenRegistration())
            {
                // The terms link opens a separate activity; its WebView adds the URL it was given
                // to the screen dump, which is checked here.
                device.Tap("TOSTextView");
                var screen = device.WaitFor("activity: TosViewActivity");
                Assert.Contains("WebView url=http://app.board.example/index.php?app=REST_Service&module=links&section=links&do=tos", screen);

                device.Back();
                device.WaitFor("activity: RegistrationActivity");
                // Cancel asks first. No keeps the registration screen with the dialog gone; a
                // second Cancel answered Yes returns to login.
                device.Tap("RegisterCancelButton");
                device.WaitFor("dialog: \"Confirm\" — \"Are you sure you want to cancel registration?\"");
                device.Dialog("No");
                device.WaitFor(s => s.StartsWith("activity: RegistrationActivity") && !s.Contains("dialog:"));
                device.Tap("RegisterCancelButton");
                device.Dialog("Yes");
                device.WaitFor(s => s.StartsWith("activity: LoginActivity"));
            }
        }

        [Fact]
        public void ResetPasswordShowsTheServiceAnswer()
        {
            using (var device = AppFixture.StartApp())
            {
                device.WaitFor("activity: LoginActivity");
                device.Tap("forgotPassword");
                device.WaitFor("activity: ResetPasswordActivity");

                // An address with no member gets the service's message in a dialog, and Ok keeps
                // the reset screen open for another try.
                device.Type("editTextEmail", "nobody@example.org");
                device.Tap("buttonResetPassword");
                device.WaitFor("dialog: \"Reset password\" — \"No member has this e-mail address.\"");
                device.Dialog("Ok");
                device.WaitFor(s => s.StartsWith("activity: ResetPasswordActivity") && !s.Contains("dialog:"));

                // A known member's address gets the confirmation message, and Ok then closes the
                // reset screen back to login.
                device.Type("editTextEmail", "bob@example.org");
                device.Tap("buttonResetPassword");
                device.WaitFor("dialog: \"Reset password\" — \"A new password is on its way to bob@example.org.\"");
                device.Dialog("Ok");
                device.WaitFor(s => s.StartsWith("activity: LoginActivity"));
            }
        }

        [Fact]
        public void ShowSignaturesSettingDecidesWhetherPostsShowThem()
        {
            using (var device = AppFixture.SignedIn())
            {
                // The signature comes from the service's seed data, read under the store's lock as
                // in the other tests.
                string signature;
                lock (AppFixture.Service.Store)
                    signature = AppFixture.Service.Store.Member("bob").Signature;
                // Opens the same topic from the board each time and returns the screen once the
                // posts have rendered.
                Func<string> openTopic = () =>
                {
                    device.Tap("Chit-chat");
                    device.Tap("Post your desk setup");
                    return device.WaitFor("#post_text_container");
                };

                Assert.DoesNotContain(signature, openTopic());

                device.Home();
                device.WaitFor("side menu: open");
                device.Tap("Settings");
                device.WaitFor("activity: SettingsActivity");
                // The toggle is switched in Settings, and the test waits for its checked mark
                // before leaving through the side menu.
                device.Tap("toggleButtonSignatures");
                device.WaitFor("#toggleButtonSignatures \"Show signatures\" [x]");
                device.Home();
                device.WaitFor("side menu: open");
                device.Tap("Community");
                device.WaitFor(s => s.StartsWith("activity: MainActivity") && s.Contains("\"Chit-chat\""));
                // Back on the board through Community, the same topic now shows the signature as
                // quoted text of its own.
                Assert.Contains("\"" + signature + "\"", openTopic());
            }
        }

        [Fact]
        public void RefusedCallShowsServiceMessageAndReportMailsItToEmailIn()
        {
            using (var device = AppFixture.SignedIn())
            {
                device.Home();
                device.WaitFor("side menu: open");
                device.Tap("Messenger");
                // Waiting for "Create folder..." makes sure the Messenger list is filled before
                // Navigate(4) acts on it.
                device.WaitFor(s => s.StartsWith("activity: MessengerActivity") && s.Contains("Create folder..."));
                device.Navigate(4);
                device.Type("etFolderName", "Work");
                device.Dialog("Create");
                // A folder named Work already exists in the seed data, so the service refuses and
                // the app shows its message with Report and Cancel buttons.
                device.WaitFor("dialog: \"Service reported:\" — \"You already have a folder named Work.\" [Report] [Cancel]");

                // The session lapses meanwhile: reading the report address must sign in again.
                AppFixture.Service.ExpireSessions(renewalKeysToo: true);
                device.Dialog("Report");
                // The session can no longer be renewed, so either the login screen or the success
                // dialog may come first. The test signs in only if login appears, then waits for
                // the dialog either way.
                var screen = device.WaitFor(s => s.StartsWith("activity: LoginActivity") || s.Contains("dialog: \"Success\""));
                if (screen.StartsWith("activity: LoginActivity"))
                {
                    device.Type("userNameText", "alice");
                    device.Type("passwordText", "alice123");
                    device.Tap("buttonSignIn");
                }

                // The success dialog sits over a mail chooser addressed to the report address from
                // the service, and the screen also carries the refused message.
                screen = device.WaitFor("dialog: \"Success\" — \"Thank you for helping us improve our application!\"");
                Assert.Contains("android.intent.action.CHOOSER", screen);
                Assert.Contains("android.intent.extra.EMAIL=\"posts@example.org\"", screen);
                Assert.Contains("You already have a folder named Work.", screen);
                Assert.DoesNotContain("CRASH", screen);
            }
        }
    }
}

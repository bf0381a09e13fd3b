/*
 * Asks the service to reset the password for an e-mail address and shows the service's answer in
 * an alert. The button handler checks the address, then shows a wait dialog and calls the service
 * on a worker task. It picks the message to show and dismisses the dialog and raises the alert on
 * the UI thread. A successful answer closes the screen when the alert is dismissed; a failure
 * leaves it open for another try.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using EvdeVia.Fragments;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Asks the service to reset the password of an e-mail address and shows its answer. The call
    /// needs no session, so it works from the login screen.
    /// </summary>
    [Activity(Label = "Reset password")]
    public class ResetPasswordActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ResetPasswordLayout);

            var emailText = FindViewById<EditText>(Resource.Id.editTextEmail);
            var resetButton = FindViewById<Button>(Resource.Id.buttonResetPassword);

            resetButton.Click += delegate
                {
                    var email = emailText.Text;
                    // A blank address never reaches the service.
                    if (string.IsNullOrWhiteSpace(email))
                    {
                        Toast.MakeText(this, "Please enter your email address", ToastLength.Long).Show();
                        return;
                    }

                    var dialog = ShowWaitDialog("Resetting password", "Please wait!");

                    TaskFactory.StartNew(() =>
                    {
                        var response = JalleNiaServiceClient.Factory.Create().ResetPassword(email);
                        // Data can only be read when the response is a
                        // ServiceResponse<RegistrationResult>; otherwise the default success text
                        // is used.
                        var result = response as ServiceResponse<RegistrationResult>;

                        // The service's own message is shown when there is one.
                        string message;
                        if (response.Success)
                        {
                            message = result != null && result.Data != null && !string.IsNullOrWhiteSpace(result.Data.Message)
                                ? result.Data.Message
                                : "Password reset instructions have been sent to " + email;
                        }
                        else
                        {
                            // On failure the error message is shown, or the error code when the
                            // message is null, or a fixed text when there is no error at all.
                            message = response.Error != null
                                ? response.Error.ErrorMessage ?? response.Error.ErrorCode
                                : "The password could not be reset.";
                        }

                        RunOnUiThread(() =>
                            {
                                dialog.Dismiss();
                                // Only a successful reset closes this screen.
                                NorrimexDialog.Alert(this, "Reset password", message, response.Success ? Finish : (System.Action)null);
                            });
                    }, this, dialog, null);
                };
        }
    }
}

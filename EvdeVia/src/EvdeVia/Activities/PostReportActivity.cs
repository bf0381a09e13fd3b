/*
 * Lets the user type a report about one post and send it. The post id comes from the intent, and a
 * missing or negative id stops the activity. Send reads the text on the UI thread and calls the
 * report service in a background task. When that returns, it dismisses the wait dialog, returns Ok
 * and closes. Cancel closes without setting a result.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using JalleNia.Mobile.SharedCode;

namespace EvdeVia.Activities
{
    [Activity(Label = "Report a Post",
        ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout)]
    public class PostReportActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // This is -1 when the caller passed no PostId extra.
            var postId = Intent.GetIntExtra("PostId", -1);

            if (postId < 0)
            {
                throw new NorrimexException("A PostId must be supplied to the PostReportActivity!");
            }

            SetContentView(Resource.Layout.PostReport);

            var sendButton = FindViewById<Button>(Resource.Id.PostReportSendButton);
            var cancelButton = FindViewById<Button>(Resource.Id.PostReportCancelButton);

            var reportText = FindViewById<EditText>(Resource.Id.ReportTextEdit);

            sendButton.Click += delegate
                {
                    var dialog = ShowWaitDialog("Reporting post", "Please wait!");

                    // The text is read here, on the UI thread, before the task starts, so the
                    // background code never touches the view.
                    var reportString = reportText.Text;

                    TaskFactory.StartNew(() =>
                    {
                        JalleNiaServiceClient.Factory.Create().ReportPost(postId, reportString);

                        RunOnUiThread(() =>
                            {
                                dialog.Dismiss();
                                // The result carries back the same intent this activity was
                                // started with, so the caller gets its PostId in return.
                                SetResult(Result.Ok, Intent);
                                Finish();
                            });
                    }, this, dialog, null);
                };

            // Closing without SetResult leaves the caller with the default canceled result.
            cancelButton.Click += (o, eventArgs) => Finish();
        }
    }
}

using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Actionbarsherlock.App;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Activities
{
    [Activity(
        Label="Report a Post",
        ConfigurationChanges= (ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize | ConfigChanges.Orientation))]
    public class MessageReportActivity : BaseActivity
    {
        public const string MessageId = "MessageId";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var messageId = Intent.GetIntExtra(MessageId, -1);
            // A missing extra gives -1, so a caller that gives no message id fails here at once.
            if (messageId < 0)
                throw new NorrimexException(
                    "A MessageId must be supplied to the PostReportActivity!");
            SetContentView(Resource.Layout.ReportMessageLayout);
            var okButton = FindViewById<Button>(Resource.Id.report_ok);
            var cancelButton = FindViewById<Button>(Resource.Id.report_cancel);
            var reportText = FindViewById<EditText>(Resource.Id.reportText);

            reportText.Hint = reportText.Hint.Replace("post", "message");

            // User taps OK to proceed with Report
            okButton.Click += (o, e) =>
                {
                    ProgressDialog progress = null;
                    var reportString = reportText.Text;
                    // Limits the text to 999 characters; only text of 1000 characters or more is
                    // actually cut.
                    if (reportString.Length >= 999)
                    {
                        reportString = reportString.Substring(0, 999);
                    }

                    progress = ProgressDialog.Show(this,
                               GetString(Resource.String.please_wait),
                               GetString(Resource.String.submitting_report));
                    // The service call runs off the UI thread; the dialog is dismissed and the
                    // result set on the UI thread, and a failed call closes it and shows the error.
                    TaskFactory.StartNew(() =>
                    {
                        JalleNiaServiceClient.Factory.Create()
                                .ReportConversationMessage(messageId, reportString);
                        RunOnUiThread(() =>
                            {
                                progress.Dismiss();
                                // Mark the intent as a RESULT OK and all calling functions can grab the result
                                // when DismissReportPost is called / running.
                                // see here: PostsFragment.EndReportPost() or PostActivity.DismissReportPost
                                SetResult(Result.Ok, Intent);
                                Finish();
                            });
                    }, this, progress, null);
                };

            // User taps CANCEL ; Activity ends
            cancelButton.Click += (o, e) => Finish();
        }
    }
}

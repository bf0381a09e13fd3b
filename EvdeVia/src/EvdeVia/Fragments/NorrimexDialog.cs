/*
 * Static methods that show the app's standard dialogs: an error dialog offering to report an
 * exception, a plain alert, a yes/no confirmation, a camera-or-gallery picker and an indeterminate
 * progress dialog. Each button dialog builds its buttons first and then stores the shown dialog in
 * a local that the button handlers close. Handlers run the caller's callback before dismissing.
 * Exception reporting goes through the nested AsyncTask, which wraps a background action between
 * opening and closing a Progress dialog.
 */
using System;
using System.Runtime.ExceptionServices;
using Android.App;
using Android.Content;
using Android.OS;

namespace EvdeVia.Fragments
{
    public class NorrimexDialog
    {
        /// <summary>
        /// Runs one action off the UI thread while a progress dialog is visible. OnPreExecute and
        /// OnPostExecute run on the UI thread around DoInBackground, so the dialog opens before the
        /// work and closes after it, followed by the post action.
        /// </summary>
        class DialogAsyncTask : AsyncTask
        {
            private readonly Action backgroundAction;
            private readonly Action postExecuteAction;
            private readonly string waitText;
            private ProgressDialog progress;
            private readonly Context context;

            public DialogAsyncTask(Context context, Action backgroundAction, Action postExecuteAction, string waitText)
            {
                this.backgroundAction = backgroundAction;
                this.waitText = waitText;
                this.postExecuteAction = postExecuteAction;
                this.context = context;
            }

            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
            {
                backgroundAction();
                // The task produces no result, and OnPostExecute ignores its argument.
                return null;
            }

            protected override void OnPreExecute()
            {
                this.progress = Progress(context, waitText);
            }

            protected override void OnPostExecute(Java.Lang.Object result)
            {
                if (progress != null)
                {
                    progress.Dismiss();
                }
                if (postExecuteAction != null)
                {
                    postExecuteAction();
                }
            }
        }

        public static void Error(Context context, string title, string message, Exception exception, Action onErrorAction)
        {
            // This is assigned when Show returns, which is before any button can be clicked, so
            // the handlers below see a non-null dialog.
            AlertDialog dialog = null;
            var b = new AlertDialog.Builder(context);

            b.SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton("Report", (o, eventArgs) =>
                {
                    // Reporting runs in the background behind a "Sending report..." progress
                    // dialog and ends with a thank-you alert.
                    var reportingDialog = new DialogAsyncTask(context, () => { ExceptionHandler.ReportException(exception);},
                        () =>
                        {
                            NorrimexDialog.Alert(context, "Success", "Thank you for helping us improve our application!",
                                null);
                        },
                        "Sending report...");
                    reportingDialog.Execute();
                    // Execute returns immediately, so onErrorAction runs while the report may
                    // still be sending, not after it finishes.
                    if (onErrorAction != null)
                    {
                        onErrorAction();
                    }
                    dialog.Dismiss();
                })
                .SetNegativeButton("Cancel", (sender, args) =>
                {
                    if (onErrorAction != null)
                    {
                        onErrorAction();
                    }
                    dialog.Dismiss();
                });
            dialog = b.Show();
        }

        /// <summary>
        /// A null okAction still shows the alert; Ok then only closes it.
        /// </summary>
        public static void Alert(Context context, string title, string message, Action okAction)
        {
            AlertDialog dialog = null;
            var b = new AlertDialog.Builder(context);
            b.SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton("Ok", (o, eventArgs) =>
                {
                    if (okAction != null)
                    {
                        okAction();
                    }
                    dialog.Dismiss();

                });
            dialog = b.Show();
        }

        public static void Confirmation(Context context, string title, string message, Action confirmAction)
        {
            AlertDialog dialog = null;
            var b = new AlertDialog.Builder(context);
            b.SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton("Yes", (o, eventArgs) =>
                {
                    if (confirmAction != null)
                    {
                        confirmAction();
                    }
                    dialog.Dismiss();

                })
                .SetNegativeButton("No", (sender, args) =>
                {
                    dialog.Dismiss();
                });
            dialog = b.Show();
        }

        public static void SelectImageSource(Context context, Action<ImageSource> imageSourceSelectedAction)
        {
            // Records a screen view each time the picker is opened, before the dialog appears.
            var analyticsService = new AnalyticsService(context);
            analyticsService.AnalyticsTracker.SendView("SelectImageSource");

            AlertDialog dialog = null;
            var b = new AlertDialog.Builder(context);
            b.SetTitle("Upload image")
                .SetMessage(
                    "Please choose image from:")
                .SetPositiveButton("Camera", (o, eventArgs) =>
                {
                    if (imageSourceSelectedAction != null)
                    {
                        imageSourceSelectedAction(ImageSource.Camera);
                    }
                    dialog.Dismiss();
                })
                .SetNegativeButton("Gallery", (sender, args) =>
                {
                    if (imageSourceSelectedAction != null)
                    {
                        imageSourceSelectedAction(ImageSource.Gallery);
                    }
                    dialog.Dismiss();
                });
            dialog = b.Show();
        }

        /// <summary>
        /// Shows an indeterminate dialog titled "Please wait" and returns it. The caller must
        /// dismiss it, as DialogAsyncTask does in OnPostExecute.
        /// </summary>
        public static ProgressDialog Progress(Context activity, string text)
        {
            return ProgressDialog.Show(activity, "Please wait", text, true);
        }
    }
}

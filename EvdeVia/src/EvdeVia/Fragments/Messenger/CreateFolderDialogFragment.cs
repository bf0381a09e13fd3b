/*
 * Asks for a folder name and creates that folder on the server. Create refuses a blank name with a
 * toast. Otherwise it runs the server call through TaskFactory.StartNew, adds the returned folder
 * to the given folder adapter if there is one, then shows a toast and runs the optional exit
 * callback on the UI thread. Cancel runs the exit callback at once, and each time the dialog is
 * built it sends a view hit to the analytics tracker.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Com.Google.Analytics.Tracking.Android;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using Resource = EvdeVia.Resource;

namespace EvdeVia.Fragments.Messenger
{
    public class CreateFolderDialogFragment : DialogFragment, IAnalyticAware
    {
        /// <summary>
        /// May be null; the new folder is then not added to any list.
        /// </summary>
        private readonly FolderAdapter folderAdapter;
        /// <summary>
        /// Optional; runs after the create call returns or on Cancel, and not when the name is
        /// blank.
        /// </summary>
        private readonly Action onDialogExit;

        public CreateFolderDialogFragment()
        {
            
        }
        public CreateFolderDialogFragment(FolderAdapter folderAdapter, Action onDialogExit = null)
        {
            this.folderAdapter = folderAdapter;
            this.onDialogExit = onDialogExit;
        }

        public GoogleAnalytics AnalyticsInstance
        {
            get;
            set;
        }

        /// <summary>
        /// Must be non-null by the time OnCreateDialog reaches SendView.
        /// </summary>
        public Tracker AnalyticsTracker
        {
            get;
            set;
        }

        public override Dialog OnCreateDialog(Bundle p0)
        {
            var builder = new AlertDialog.Builder(Activity);
      
            var inflater = Activity.LayoutInflater;
            // Inflated without a parent because the builder places it as the dialog's content.
            var view = inflater.Inflate(Resource.Layout.CreateFolder, null);

            this.SetupAnalytics(Activity);

            builder.SetView(view)
                      .SetTitle("Create a folder")
                             .SetPositiveButton("Create", (sender, args) =>
                             {
                                    var folderNameEditText = view.FindViewById<EditText>(Resource.Id.etFolderName);
                                    var folderName = folderNameEditText.Text;
                                 // Blank or whitespace-only names are refused, and the toast is
                                 // the only feedback.
                                 if (string.IsNullOrWhiteSpace(folderName))
                                 {
                                     Toast.MakeText(Activity, "Folder name can't be empty. Please enter a post.", ToastLength.Short).Show();
                                     return;
                                 }

                                 // Activity is captured here on the UI thread, before Dismiss
                                 // below detaches the dialog's fragment, so the toast and callback
                                 // still have a context.
                                 var context = Activity;
                                 TaskFactory.StartNew(() =>
                                 {
                                     var folder =
                                                           JalleNiaServiceClient.Factory.Create().CreateFolder(folderName);
                                     // The adapter is updated inside the task, before the
                                     // UI-thread toast and callback.
                                     if (folderAdapter != null)
                                     {
                                         folderAdapter.Add(folder);
                                     }
                                     context.RunOnUiThread(() =>
                                     {
                                         Toast.MakeText(context, "Folder has been created",
                                             ToastLength.Short).Show();
                                         if (onDialogExit != null)
                                         {
                                             onDialogExit();
                                         }
                                     });
                                 }, Activity);
                                 
                                    // Dismissed as soon as the task is started, not when the
                                    // server call ends.
                                    Dismiss();
                             })
                                .SetNegativeButton("Cancel", (o, eventArgs) =>
                                    {
                                        if (onDialogExit != null)
                                        {
                                            onDialogExit();
                                        }
                                        Dismiss();
                                    });

            // Sent each time the dialog is built, whichever button is later pressed.
            AnalyticsTracker.SendView("CreateFolderDialog");

            return builder.Create();
        }
    }
}

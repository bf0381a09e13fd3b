/*
 * Shows a dialog listing the folders that conversations can be moved to. OnCreateDialog builds an
 * AlertDialog around the list and a Cancel button. It then fills a FolderAdapter in a background
 * task, with the current folder and a few fixed keys excluded, and attaches it on the UI thread.
 * When no folder is left, a folder-creation dialog is shown first. Tapping a folder runs the
 * caller's moveFolderAction off the UI thread behind a progress dialog, and this dialog closes
 * only when the action returns true.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Com.Google.Analytics.Tracking.Android;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Fragments.Messenger
{
    /// <summary>
    /// Dialog for choosing a destination folder; moveFolderAction does the move and returns whether
    /// it worked.
    /// </summary>
    public class FolderListDialogFragment : DialogFragment, AdapterView.IOnItemClickListener , IAnalyticAware
    {
        /// <summary>
        /// Supplied by the caller and run with the tapped folder; true means the move succeeded,
        /// while false or an exception keeps the dialog open.
        /// </summary>
        private readonly Func<Folder, bool> moveFolderAction;
        private FolderAdapter folderAdapter;
        /// <summary>
        /// Its Key decides which folders are left out of the list.
        /// </summary>
        private readonly Folder currentFolder;
        private Folder selectedFolder;

        
        public FolderListDialogFragment(Folder folder, Func<Folder, bool> moveFolderAction)
        {
            currentFolder = folder;
            this.moveFolderAction = moveFolderAction;
        }

        public override Dialog OnCreateDialog(Bundle p0)
        {
            var builder = new AlertDialog.Builder(Activity);
            var inflater = Activity.LayoutInflater;
            var dialogView = inflater.Inflate(Resource.Layout.folderlistdialog, null);
            var folderListview = dialogView.FindViewById<ListView>(Resource.Id.folderListDialogFolderList);

            // Runs before AnalyticsTracker is used to send the view below.
            this.SetupAnalytics(Activity);
            // The listener is set before the list has an adapter; the list shows nothing until the
            // background load assigns one.
            folderListview.OnItemClickListener = this;
            CreateFoldersAdapter(folderListview);
            builder.SetView(dialogView).SetTitle("Select destination folder").SetNegativeButton("Cancel", (o, eventArgs) => Dismiss());

            AnalyticsTracker.SendView("FolderListDialog");
            return builder.Create();
        }

        private void CreateFoldersAdapter(ListView listView)
        {
            folderAdapter = new FolderAdapter(Activity, null, Resource.Layout.foldertextitem, null);
            List<string> excludedFolders;

            // The current folder, drafts, new and the CreateNew entry are never offered as
            // destinations.
            excludedFolders = new List<string>
                (new[]
                    {
                        "CreateNew",
                        "drafts",
                        "new",
                        currentFolder.Key
                    });

            // From new or drafts, myconvo is also excluded.
            if (currentFolder.Key == "new" || currentFolder.Key == "drafts")
            {
                // Example: from "drafts" the keys become CreateNew, drafts, new, drafts and
                // myconvo; from any other folder myconvo stays offered.
                excludedFolders.Add("myconvo");
            }

            // Set before Init runs in the task below.
            folderAdapter.ExcludedFolderKeys = excludedFolders;
            
            // Folders load off the UI thread. With none available, the user is sent to create one,
            // and the dialog closes if that still leaves none. The activity is read here, as Cancel
            // may detach the dialog before the folders have loaded.
            var activity = Activity;
            TaskFactory.StartNew( () =>
                {
                    folderAdapter.Init();
                    if (folderAdapter.Count == 0)
                    {
                        activity.RunOnUiThread(() =>
                            {
                                // The callback checks the count again once the creation dialog
                                // reports back: still zero closes this dialog, otherwise the
                                // adapter is attached to the list.
                                var dialog = new CreateFolderDialogFragment(folderAdapter, () =>
                                    {
                                        if (folderAdapter.Count == 0)
                                            Dismiss();
                                        else
                                            activity.RunOnUiThread( () => listView.Adapter = folderAdapter);
                                    });
                                // The creation dialog receives the same adapter, and the count
                                // check in its callback reads that adapter.
                                dialog.Show(activity.SupportFragmentManager, "Create new folder");
                                Toast.MakeText(activity, "You have no available destination folders. Please create a new one or cancel.", ToastLength.Long).Show();
                            });
                    }
                    else
                    {
                        activity.RunOnUiThread(() => listView.Adapter = folderAdapter);
                    }
                }, Activity, null);

            
        }

        /// <summary>
        /// Runs the move in the background; an exception becomes the error text and the dialog
        /// stays open on failure.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            // position indexes the adapter directly, as this list has no header views.
            selectedFolder = folderAdapter[position];

            var dialog = ProgressDialog.Show(Activity, "Please wait", "Moving conversations", true);
            TaskFactory.StartNew(() =>
            {
                // error stays empty when the action returns false without throwing, so the toast
                // then shows only its first line.
                string error = string.Empty;
                bool result = false;
                try
                {
                    result = moveFolderAction(selectedFolder);
                }
                catch (Exception exception)
                {
                    error = exception.Message;
                }

                Activity.RunOnUiThread(() =>
                    {
                        dialog.Dismiss();
                        if (result)
                        {
                            // Only a true result closes the folder list; the progress dialog is
                            // dismissed in either case.
                            Dismiss();
                        }
                        else
                        {
                            Toast.MakeText(Activity, string.Format("Failed to move conversations to the folder.\n{0}", error), ToastLength.Long).Show();
                        }
                    });
            }, Activity, null);
        }

        public GoogleAnalytics AnalyticsInstance { get; set; }
        public Tracker AnalyticsTracker { get; set; }
    }
}

/*
 * Shows the conversation list of one messenger folder and runs the actions on it. Checking a row
 * goes through OnItemCheckChangedAction, which opens a Sherlock action mode. The mode's Delete,
 * Move, read/unread and notification buttons act on the adapter's checked rows, and ending the
 * mode unchecks them all. The options menu adds Start Conversation, Mark All As Read for the "new"
 * folder and Delete for non-system folders. Server calls go through JalleNiaServiceClient inside
 * TaskFactory.StartNew, with toasts sent back through RunOnUiThread. After conversation changes,
 * the shared folder adapter from AdapterFactory is reloaded.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Com.Actionbarsherlock.View;
using EvdeVia.Activities;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using EvdeVia.Adapters;
using ActionMode = Com.Actionbarsherlock.View.ActionMode;
using MenuItemCompat = Android.Support.V4.View.MenuItemCompat;
using View = Android.Views.View;

namespace EvdeVia.Fragments.Messenger
{
    /// <summary>
    /// The fragment is its own ActionMode callback: OnCreateActionMode builds the selection
    /// buttons, OnActionItemClicked runs them and OnDestroyActionMode clears the checks.
    /// </summary>
    public class ConversationsFragment : AbstractListFragment<ConversationsAdapter, ConversationHeader>, ActionMode.ICallback
    {
        /// <summary>
        /// Non-null only while the selection action mode is open; FinishActionMode and
        /// OnDestroyActionMode set it back to null.
        /// </summary>
        private ActionMode actionMode;
        /// <summary>
        /// Holds the folder only until an adapter exists; after that the Folder property reads and
        /// writes the adapter's copy instead.
        /// </summary>
        private Folder folder;
        /// <summary>
        /// The read value to apply. When a selection starts it is set to the opposite of the first
        /// checked row's IsRead; Mark All As Read sets it to true. It also picks the read/unread
        /// label of the action button.
        /// </summary>
        private bool isMarkAsRead;
        /// <summary>
        /// Set to the opposite of the first checked row's Notifications when a selection starts; it
        /// picks the notification button's label and is the value MarkConversationsToNotify applies
        /// and sends.
        /// </summary>
        private bool isEnableNotification;
        /// <summary>
        /// Conversation to open once the adapter's data loads; any value &lt;= 0 means none, and it
        /// is reset to -1 after it has been opened once.
        /// </summary>
        private int conversationId;

        public Folder Folder
        {
            // Prefers the adapter's folder, so the fragment and adapter agree once the adapter
            // exists.
            get { return Adapter != null ? Adapter.Folder : folder; }
            set
            {
                if (Adapter != null) Adapter.Folder = value;
                else folder = value;
            }
        }

        /// <summary>
        /// Leaves folder null and conversationId 0, and 0 means no conversation is opened after the
        /// data loads.
        /// </summary>
        public ConversationsFragment()
        {
            
        }

        /// <summary>
        /// conversationId defaults to -1, so nothing opens; a positive id makes the list open that
        /// conversation's messages once its data has loaded.
        /// </summary>
        public ConversationsFragment(Folder folder, int conversationId = -1)
        {
            this.folder = folder;
            this.conversationId = conversationId;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without this, the fragment's OnCreateOptionsMenu and OnOptionsItemSelected are not
            // called.
            SetHasOptionsMenu(true);
        }

        public override void OnViewCreated(View p0, Bundle p1)
        {
            base.OnViewCreated(p0, p1);
            // Removes the row separators by clearing both the divider drawable and its height.
            ListView.Divider = null;
            ListView.DividerHeight = 0;
        }

        protected override ConversationsAdapter CreateAdapter(Activity context, ConversationsAdapter currentAdapter)
        {
            // The adapter gets the row-check callback, so checking rows drives the action mode.
            var adapter = new ConversationsAdapter(context, currentAdapter,
                OnItemCheckChangedAction, folder);
            // Runs when the adapter has loaded its data; when a conversation id was given, it
            // looks that conversation up and opens its messages on the UI thread.
            adapter.OnDataInited = () =>
            {
                if (conversationId <= 0)
                {
                    return;
                }

                
                var conversation = new ConversationRepository().Get(conversationId);
                // When paused, the id is kept, so a later data load can still open it.
                if (IsPaused)
                {
                    return;
                }
                Activity.RunOnUiThread(() =>
                {
                    ShowConversationMessages(Activity, conversation.Id, conversation.Subject, conversation.CanReply);
                });
                // Reset so that later reloads of the data do not open the same conversation again.
                conversationId = -1;
            };
            return adapter;
        }

        /// <summary>
        /// The items follow the folder current at menu creation. Mark All As Read appears only for
        /// the "new" folder when it has unread items. Delete appears only when the folder is not a
        /// system folder.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater menuInflater)
        {
            base.OnCreateOptionsMenu(menu, menuInflater);

            NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.StartConversation);
            
            if (Folder != null && (Folder.TotalUnread > 0 && Folder.Key == "new"))
            {
                NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.MarkAllAsRead);
            }

            if (Folder != null && !Folder.IsSystem)
            {
                NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.Delete).SetIcon(Resource.Drawable.ic_trash);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem p0)
        {
            // The base class gets the first chance; only ids it leaves unhandled reach the switch,
            // and any id not listed there throws ArgumentOutOfRangeException.
            var isHandled = base.OnOptionsItemSelected(p0);
            if (isHandled)
            {
                return true;
            }

            switch ((NorrimexActionMenuItemId)p0.ItemId)
            {
                case NorrimexActionMenuItemId.StartConversation:
                    ShowConversationEditActivity();
                    return true;
                case NorrimexActionMenuItemId.Delete:
                    // DeleteFolder runs only if the user confirms the dialog.
                    NorrimexDialog.Confirmation(Activity, "Delete folder",
                        "You sure you want to delete current folder and all it content?", DeleteFolder);
                    return true;

                case NorrimexActionMenuItemId.MarkAllAsRead:
                    // Forces the value to true and marks every loaded row, checked or not.
                    isMarkAsRead = true;
                    MarkConversationsAsRead(true);
                    return true;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override void OnListItemClick(ListView p0, View p1, int position, long itemId)
        {
            // The item id is used as the conversation id. Any open selection mode is ended first.
            // Draft rows open in the editor; other rows open the message list with the row's
            // subject and reply flag.
            base.OnListItemClick(p0, p1, position, itemId);

            var conversationId = (int)itemId;
            
            FinishActionMode();
            if (Folder != null && Folder.Key == "drafts")
            {
                ShowConversationEditActivity(conversationId);
            }
            else
            {
                ShowConversationMessages(Activity, conversationId, Adapter[position].Subject, Adapter[position].CanReply);
            }
        }

        public bool OnActionItemClicked(ActionMode p0, IMenuItem p1)
        {
            // Handles the buttons of the selection action mode; unknown ids return false and are
            // left unhandled.
            switch ((NorrimexActionMenuItemId)p1.ItemId)
            {
                case NorrimexActionMenuItemId.Move:
                    MoveConversations();
                    return true;
                case NorrimexActionMenuItemId.Delete:

                    // With nothing checked, the click is consumed and no dialog is shown.
                    if (!Adapter.HasCheckedItems)
                    {
                        return true;
                    }

                    NorrimexDialog.Confirmation(Activity,
                        "Delete conversations",
                        "Are you sure you want to delete these conversations?", DeleteConversations);
                    return true;

                case NorrimexActionMenuItemId.MarkAllAsRead:
                    MarkConversationsAsRead();
                    return true;
                case NorrimexActionMenuItemId.Notifications:
                    MarkConversationsToNotify();
                    return true;
                default:
                    return false;
            }
        }

        public bool OnCreateActionMode(ActionMode p0, IMenu p1)
        {
            // Builds the selection buttons when the mode is created: Delete always, Move unless
            // the folder is drafts, then the read/unread and notification toggles, whose labels
            // come from flags set when the selection began.
            NorrimexActionBarMenu.Add(p1, NorrimexActionMenuItem.Delete);
            if (Folder.Key != "drafts")
            {
                NorrimexActionBarMenu.Add(p1, NorrimexActionMenuItem.Move);
            }

            SetMarkAsReadActionButton(p1);
            SetNotificationActionButton(p1);
            return true;
        }

        private void SetNotificationActionButton(IMenu p1)
        {
            // The label says Enable when isEnableNotification is true, that is, when the first
            // checked row had notifications off. Both variants share one item id, so
            // OnActionItemClicked handles them alike.
            NorrimexActionMenuItem notificationActionItem;
            if (isEnableNotification)
            {
                notificationActionItem = new NorrimexActionMenuItem(
                    "Enable notifications for selected messages",
                    NorrimexActionMenuItemId.Notifications,
                    Resource.Drawable.ic_action_notification_important_48, null, MenuItemCompat.ShowAsActionIfRoom);
            }
            else
            {
                notificationActionItem = new NorrimexActionMenuItem(
                    "Disable notifications for selected messages",
                    NorrimexActionMenuItemId.Notifications,
                    Resource.Drawable.ic_action_locked_48, null,
                    MenuItemCompat.ShowAsActionIfRoom);
            }

            NorrimexActionBarMenu.Add(p1, notificationActionItem);
        }

        private void SetMarkAsReadActionButton(IMenu p1)
        {
            // Only the text follows isMarkAsRead. Example: if the first checked row is unread,
            // IsRead is false and isMarkAsRead is true, giving "Mark selected as read".
            NorrimexActionMenuItem markAsReadAction;
            if (isMarkAsRead)
            {
                markAsReadAction = new NorrimexActionMenuItem(
                    "Mark selected as read",
                    NorrimexActionMenuItemId.MarkAllAsRead,
                    Resource.Drawable.ic_action_mark_read_48,
                    null, MenuItemCompat.ShowAsActionIfRoom);
            }
            else
            {
                markAsReadAction = new NorrimexActionMenuItem(
                    "Mark selected as unread",
                    NorrimexActionMenuItemId.MarkAllAsRead,
                    Resource.Drawable.ic_action_mark_read_48,
                    null, MenuItemCompat.ShowAsActionIfRoom);
            }

            NorrimexActionBarMenu.Add(p1, markAsReadAction);
        }

        public void OnDestroyActionMode(ActionMode p0)
        {
            // Runs however the mode ends; unchecking every row here keeps the adapter's selection
            // in step with the closed mode.
            Adapter.UncheckAll();
            actionMode = null;
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            // Nothing is rebuilt here, so after the Invalidate calls from OnItemCheckChangedAction
            // the buttons keep the labels chosen when the selection began.
            return true;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Only request code 0, the one ShowConversationEditActivity starts with, is handled;
            // on Ok both the conversation list and the shared folder list are reloaded.
            if (requestCode != 0)
            {
                return;
            }

            if (resultCode == (int)Result.Ok)
            {
                TaskFactory.StartNew(() =>
                    {
                        Adapter.ReinitData(true);
                        AdapterFactory.FolderAdapter.ReinitData();
                    }, Activity);
            }
        }

        protected void DeleteFolder()
        {
            // Removes the folder from the folder list first and asks the server afterwards; on
            // failure UndoRemove puts the entry back.
            var bar = SherlockActivity.SupportActionBar;
            int selectedNavigationIndex = bar.SelectedNavigationIndex;
            // When the selected entry is one of the last two navigation items, selection steps
            // back by one before removal. Example: with Count 5, indexes 3 and 4 move back one,
            // and index 0 never moves.
            if (selectedNavigationIndex > 0 && selectedNavigationIndex >= AdapterFactory.FolderAdapter.Count - 2)
            {
                bar.SetSelectedNavigationItem(selectedNavigationIndex - 1);
            }
            AdapterFactory.FolderAdapter.RemoveById(Folder.Id);
            // Read now: the selection change above soon sets another folder.
            var deletedFolderKey = Folder.Key;
            TaskFactory.StartNew(() =>
                {
                    bool isDeleted = false;
                    string error = string.Empty;
                    // A thrown exception counts as failure, and its message is appended to the
                    // failure toast.
                    try
                    {
                        isDeleted = JalleNiaServiceClient.Factory.Create().DeleteFolder(deletedFolderKey);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                    Activity.RunOnUiThread(() =>
                    {
                        if (isDeleted)
                        {
                            Toast.MakeText(Activity, "The folder has been deleted...", ToastLength.Short).Show();
                        }
                        else
                        {
                            Toast.MakeText(Activity, String.Format("Failed to delete the folder! {0}", error), ToastLength.Long).Show();
                            AdapterFactory.FolderAdapter.UndoRemove();   
                        }

                    });
                },  Activity);
        }

        private void DeleteConversations()
        {
         
            // Deletes every checked conversation in one server call behind an indeterminate
            // progress dialog. On success the rows are removed from the adapter and the folder
            // list is reloaded; on failure the rows stay and a toast is shown.
            var progressDialog = ProgressDialog.Show(Activity, "Deleting conversations",
                 "Pleas wait...", true);
            TaskFactory.StartNew(() =>
                {
                    var isDeleted = JalleNiaServiceClient.Factory.Create().DeleteConversations(Adapter.CheckedIds);
                    // Dismissed right after the call on both outcomes; the extra callback passed
                    // to StartNew also dismisses it.
                    progressDialog.Dismiss();
                    if (isDeleted)
                    {
                        Adapter.RemoveIds(Adapter.CheckedIds);
                        AdapterFactory.FolderAdapter.ReinitData(false);
                    }
                    else
                    {
                        Activity.RunOnUiThread(() => Toast.MakeText(Activity, "Failed to delete selected conversations!", ToastLength.Long).Show());
                    }
                },  Activity, () =>
                {
                    progressDialog.Dismiss();
                });
        }

        private void MoveConversations()
        {
            // Opens a folder picker. Its callback moves the checked conversations to the chosen
            // folder, reloads both lists whatever the result, ends the selection mode and returns
            // the server's answer. Inside the callback, folder is the picked target, not the
            // field.
            var folderListDialogFragment = new FolderListDialogFragment(Folder, folder =>
            {
                var isMoved = JalleNiaServiceClient.Factory.Create().MoveConversations(Adapter.CheckedIds, folder.Key);

                Adapter.ReinitData(true);
                AdapterFactory.FolderAdapter.ReinitData(false);
                Activity.RunOnUiThread(FinishActionMode);
                return isMoved;
            });

            folderListDialogFragment.Show(SherlockActivity.SupportFragmentManager, "SelectFolderDialog");
        }

        private void FinishActionMode()
        {
            // Does nothing when no mode is open; clearing the field here as well as in
            // OnDestroyActionMode leaves it null straight after Finish.
            if (actionMode != null)
            {
                actionMode.Finish();
                actionMode = null;
            }
        }

        public static void ShowConversationMessages(FragmentActivity activity, int conversationId,
            string conversationSubj, bool canReply = false)
        {
            // Replaces the activity's whole content with the message fragment and puts the
            // transaction on the back stack, so Back returns to the list. It is static and takes
            // the activity as an argument.
            var ft = activity.SupportFragmentManager.BeginTransaction();
            ft.Replace(Android.Resource.Id.Content,
                new ConversationMessagesFragment(conversationId, conversationSubj, canReply), "ConversationMessagesFragment");
            ft.AddToBackStack(null);
            ft.Commit();
        }

        private void ShowConversationEditActivity(int? conversationId = null)
        {
            // Called without an id for Start Conversation and with one for a draft row; request
            // code 0 is what OnActivityResult checks.
            var intent = new Intent(Activity, typeof (ConversationEditActivity));
            if (conversationId.HasValue)
            {
                intent.PutExtra("ConversationId", conversationId.Value);
            }
            StartActivityForResult(intent, 0);
        }

        private void OnItemCheckChangedAction(long itemId, bool isChecked)
        {
            // Called by the adapter on each check change. The first check starts the action mode
            // and fixes the toggle values from that row. Later checks only invalidate the mode.
            // Unchecking the last row finishes it.
            if (Adapter.HasCheckedItems)
            {
                if (actionMode != null)
                {
                    actionMode.Invalidate();
                }
                else
                {
                    var sherlockTypedActivity = SherlockActivity;
                    if (sherlockTypedActivity != null)
                    {
                        // Single throws unless exactly one loaded row has this id.
                        var checkedConversation = Adapter.Data.Single(d => d.Id == itemId);
                        isMarkAsRead = !checkedConversation.IsRead;
                        isEnableNotification = !checkedConversation.Notifications;

                        // StartActionMode calls back into OnCreateActionMode, so the two flags
                        // must be set before this call.
                        actionMode = sherlockTypedActivity.StartActionMode(this);
                        
                    }
                }
            }
            else if (actionMode != null)
            {
                FinishActionMode();
            }
        }

        /// <summary>
        /// With isMarkAll set, every loaded row is changed. The new value comes from
        /// isMarkAsRead, set when a selection starts or by Mark All As Read.
        /// </summary>
        private void MarkConversationsAsRead(bool isMarkAll = false)
        {
            // Rows are picked and changed locally before the server call, so the list updates at
            // once; the server result only decides the toast and whether the folder list reloads.
            var conversationsToMark = Adapter.Data.Where(d => isMarkAll || d.IsChecked).ToList();

            conversationsToMark.ForEach(header =>
            {
                header.IsRead = isMarkAsRead;

            });
            Adapter.NotifyDataSetChanged();

            TaskFactory.StartNew(() =>
            {
                // Sends the ids of the same rows changed above, with the same value.
                var isMarked = JalleNiaServiceClient.Factory.Create().MarkConversationsAsRead(
                    conversationsToMark.Select(d => d.Id).ToList(), isMarkAsRead);

                // The folder list is reloaded only when the call succeeds and a folder adapter
                // exists.
                if (isMarked && AdapterFactory.FolderAdapter != null)
                {
                    AdapterFactory.FolderAdapter.ReinitData(false);
                }
                Activity.RunOnUiThread(() =>
                {
                    if (isMarked)
                    {
                        Toast.MakeText(Activity, String.Format("Conversations has been marked as {0} ...",
                            isMarkAsRead ? "read" : "unread"), ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(Activity, "Failed to mark conversations!", ToastLength.Long).Show();
                    }
                });
            }, Activity);
        }

        private void MarkConversationsToNotify()
        {
            // Works like MarkConversationsAsRead but only ever on checked rows, applying and
            // sending isEnableNotification.
            var conversationsToMark = Adapter.Data.Where(d => d.IsChecked).ToList();

            conversationsToMark.ForEach(header =>
            {
                header.Notifications = isEnableNotification;

            });
            Adapter.NotifyDataSetChanged();

            TaskFactory.StartNew(() =>
            {
                // Sends the ids of the rows just changed, with the same flag.
                var isMarked = JalleNiaServiceClient.Factory.Create().SetConversationNotifications(
                    conversationsToMark.Select(d => d.Id).ToList(), isEnableNotification);

                if (isMarked && AdapterFactory.FolderAdapter != null)
                {
                    AdapterFactory.FolderAdapter.ReinitData(false);
                }
                Activity.RunOnUiThread(() =>
                {
                    if (isMarked)
                    {
                        Toast.MakeText(Activity, 
                            String.Format("Notifications are {0} for this Conversations ...",
                            isEnableNotification ? "enabled" : "disable"), ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(Activity,
                            String.Format("Failed to {0} notifications for this Conversations!",
                            isEnableNotification ? "enabled" : "disable"), ToastLength.Long).Show();
                    }
                });
            }, Activity);
        }
    }
}

/*
 * Shows conversations grouped into folders, which the user picks from the action bar's list
 * navigation. HandleIntent loads the folders on a background task and attaches the adapter on the
 * UI thread. Selecting a folder creates the ConversationsFragment the first time, with the
 * requested conversation id, and later selections only change its Folder. With SingleTop launch, a
 * repeated intent reaches OnNewIntent, which refreshes the folder data and opens the requested
 * conversation directly. conversationId is reset to -1 after each use so that a request is
 * consumed once.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Com.Actionbarsherlock.App;

using EvdeVia.Adapters;
using EvdeVia.Fragments.Messenger;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.DataAccessLayer;

using Android.Content;
using Android.Views;
using Android.Widget;
using ActionBar = Com.Actionbarsherlock.App.ActionBar;

namespace EvdeVia.Activities
{
    [Activity(Label="Messenger", LaunchMode=Android.Content.PM.LaunchMode.SingleTop,
        ConfigurationChanges=(ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize | ConfigChanges.Orientation))]
    public class MessengerActivity : BaseSlidingMenuActivity, ActionBar.IOnNavigationListener
    {
        public const string ConversationIdKey = "ConversationId";
        FolderAdapter folderAdapter;
        ConversationsFragment conversationsFragment;
        Android.Support.V4.App.Fragment currentFragment;
        /// <summary>
        /// -1 means nothing is selected yet, so the first selection never matches and is always
        /// handled.
        /// </summary>
        int currentNavigationPosition = -1;
        /// <summary>
        /// -1 means no particular conversation was requested.
        /// </summary>
        int conversationId;

        public ConversationsFragment ConversationsFragment { get { return conversationsFragment; } }

        public MessengerActivity()
        {

        }

        public override void OnCreate(Bundle bundle)
        {
            SelectedMenuId = MenuId.Messenger;
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.MessengerLayout);
            conversationId = Intent.GetIntExtra(ConversationIdKey, -1);

            SupportActionBar.NavigationMode = ActionBar.NavigationModeList;
            SupportActionBar.SetIcon(Resource.Drawable.messengericon);

            HandleIntent(onCreate: true);
        }

        public bool OnNavigationItemSelected(int position, long p1)
        {
            var folder = folderAdapter.Data[position];
            // The "CreateNew" entry is an action, not a folder. Returning false leaves the
            // navigation unchanged, and the dialog's callback reselects the previous position.
            if (folder.Key == "CreateNew")
            {
                ShowCreateFolderDialog();
                return false;
            }
            // Reselecting the position already shown does no work.
            if (currentNavigationPosition == SupportActionBar.SelectedNavigationIndex)
                return true;
            currentNavigationPosition = SupportActionBar.SelectedNavigationIndex;
            if (conversationsFragment == null)
            {
                // The fragment is created only once, with the first folder and the pending
                // conversation id. The id is then cleared so that later selections don't reopen
                // it.
                conversationsFragment = new ConversationsFragment(folder, conversationId);
                ShowConversationFragment();
                conversationId = -1;
            }
            // If another fragment was attached after the conversations list, popping the back
            // stack returns to the list before the folder changes.
            if (currentFragment != conversationsFragment)
            {
                SupportFragmentManager.PopBackStack();
            }
            TaskFactory.StartNew (() => {
                conversationsFragment.Folder = folder;
                // The folder's actions (Delete, Mark All As Read) follow the folder shown.
                RunOnUiThread(SupportInvalidateOptionsMenu);
            }, this);
            return true;
        }

        void ShowConversationFragment()
        {
            var transaction = SupportFragmentManager.BeginTransaction ();
            transaction.Replace (Android.Resource.Id.Content, conversationsFragment);
            transaction.Commit ();
        }

        public override void OnAttachFragment(Android.Support.V4.App.Fragment p0)
        {
            base.OnAttachFragment(p0);
            // Records the most recently attached fragment for the check in
            // OnNavigationItemSelected.
            currentFragment = p0;
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // The new id must be read before HandleIntent(false), which consumes it.
            conversationId = intent.GetIntExtra(ConversationIdKey, -1);
            HandleIntent(false);
        }

        void HandleIntent(bool onCreate = false)
        {
            // In case folder adapter was already initialized, then we don't need to re-create it, just re-add the folders.
            // The intent comes from notification and we must refresh the list (because the folder would have new conversation
            // count).
            if (folderAdapter == null || onCreate == true)
            {
                TaskFactory.StartNew(() =>
                    {
                        // We create the FolderAdapter in the BACKGROUND THREAD calling the service client to fetch the Folders
                        // This is a very expensive operation (service calls), AVOID ON UI THREAD!
                        folderAdapter = AdapterFactory.CreateFolderAdapter(this, null,
                            Resource.Layout.folderspinneritemsimpl, SupportActionBar.ThemedContext);
                        folderAdapter.Init();
                        // Select the 'new' folder (i.e. unread conversations) by default, but only if there are unread conversations.
                        var newFolder = folderAdapter.GetFolder("new");
                        int navigationIndex = 0;
                        // Example: a "new" folder with 3 conversations and no requested id keeps
                        // index 0. A missing "new" folder, a count of 0, or a requested
                        // conversation switches to the "myconvo" entry instead.
                        if (newFolder == null || newFolder.TotalConversations == 0 || conversationId > 0)
                        {
                            navigationIndex = folderAdapter.Data.FindIndex(folder => folder.Key == "myconvo");
                        }
                        RunOnUiThread(() =>
                            {
                                SupportActionBar.SetListNavigationCallbacks(folderAdapter, this);
                                SupportActionBar.SetSelectedNavigationItem(navigationIndex);
                            });
                    }, this);
            }
            else
            {
                // The id is copied and the field cleared before the task starts, so the task uses
                // this intent's id even if another intent arrives.
                int id = conversationId;
                conversationId = -1;
                TaskFactory.StartNew(() =>
                    {
                        folderAdapter.ReinitData(false);
                        if (id > 0)
                        {
                            // The conversation is loaded off the UI thread, and only displaying it
                            // runs on the UI thread.
                            var conversation = new ConversationRepository().Get(id);
                            RunOnUiThread(() => ConversationsFragment.ShowConversationMessages(this,
                                conversation.Id, conversation.Subject, conversation.CanReply));
                        }
                    }, this);
            }
        }

        void ShowCreateFolderDialog()
        {
            // The callback restores currentNavigationPosition, because picking "CreateNew" left
            // the spinner on that entry.
            new CreateFolderDialogFragment(folderAdapter,
                () => SupportActionBar.SetSelectedNavigationItem(currentNavigationPosition))
                .Show(SupportFragmentManager, "CreateFolderDialog");
        }

    }
}

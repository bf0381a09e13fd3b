/*
 * Shows the app's sliding navigation menu: a list of entries with the app version shown alongside.
 * Picking an entry starts the matching activity unless the host already is that screen, then
 * slides the menu closed to reveal the content. The selected entry is kept in selectedMenuId and
 * pushed to the adapter both when it is set and whenever the adapter is rebuilt, so a selection
 * made before the adapter exists is not lost.
 */
using android_app = Android.App;
using Android.OS;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using android_view = Android.Views;
using EvdeVia.Adapters;
using EvdeVia.Activities;
using Android.Content;
using Android.Text.Format;

namespace EvdeVia.Fragments
{
    public class MainMenuFragment : AbstractListFragment<MenuListAdapter, MenuItemUnion>
    {
        MenuId selectedMenuId;

        public MenuId SelectedMenuId
        {
            get { return selectedMenuId; }
            // The adapter may still be null at this point; in that case CreateAdapter applies the
            // stored value once the adapter is built.
            set
            {
                selectedMenuId = value;
                if (Adapter != null)
                    Adapter.MarkItemSelected(selectedMenuId, true);
            }
        }

        protected override bool IsInitAdapterAsync
        {
            get { return false; }
        }

        public MainMenuFragment ()
        {
            
        }

        protected override MenuListAdapter CreateAdapter (android_app.Activity context, MenuListAdapter currentAdapter)
        {
            // The previous adapter is handed to the factory, and the stored selection is applied
            // again to whatever adapter comes back.
            var adapter = AdapterFactory.CreateMenuListAdapter (Activity, currentAdapter);
            adapter.MarkItemSelected(selectedMenuId, true);
            return adapter;
        }

        public override android_view.View OnCreateView (android_view.LayoutInflater p0, android_view.ViewGroup p1, Bundle p2)
        {
            var view = p0.Inflate (Resource.Layout.MainMenuFragment, p1, false);
            var txtVersionName = view.FindViewById<TextView> (Resource.Id.main_menu_version_name_textview);
            var listView = view.FindViewById<ListView> (Android.Resource.Id.List);
            // The version label text comes from NorrimexApplication.GetVersionName.
            var versionName = NorrimexApplication.GetVersionName ();
            txtVersionName.Text = versionName;
            view.SetBackgroundResource (Resource.Color.altBackground);
            // The divider is styled only when the layout holds a list with the standard list id;
            // it is drawn one pixel high.
            if (listView != null)
            {
                listView.Divider = Resources.GetDrawable (Resource.Drawable.listview_divider);
                listView.DividerHeight = 1;
            }

            return view;
        }

        public override void OnListItemClick (ListView p0, android_view.View p1, int p2, long p3)
        {
           var menuItemUnion = Adapter [p2];

            // Rows without a MenuItem do nothing when tapped, and the menu stays open.
            if (menuItemUnion.HasMenuItem)
            {
                var currentMenuItem = menuItemUnion.MenuItem;
                switch (currentMenuItem.MenuId)
                {
                    case MenuId.NewContent:
                        // Each case returns early when the host already is the target screen; that
                        // return also skips the ShowContent call below, so the menu stays open.
                        if (Activity is NewContentActivity) return;
                        var newContentIntent = new Intent(Activity, typeof(NewContentActivity));
                        StartActivity(newContentIntent);
                        break;
                    case MenuId.ContentIFollow:
                        if (Activity is ContentIFollowActivity) return;
                        var contentIFollowIntent = new Intent (Activity, typeof (ContentIFollowActivity));
                        StartActivity (contentIFollowIntent);
                        break;
                    case MenuId.MyProfile:
                        var app = ((NorrimexApplication)Activity.Application);
                        var currentUserId = app.CurrentUser.Id;
                        // The profile counts as the current screen only when it shows the
                        // signed-in user, so tapping this entry while viewing another user's
                        // profile opens the user's own.
                        if (Activity is UserProfileActivity && ((UserProfileActivity)Activity).UserId == currentUserId) return;

                        var userProfileIntent = new Intent (Activity, typeof (UserProfileActivity));
                        userProfileIntent.PutExtra ("UserId", currentUserId);
                        StartActivity (userProfileIntent);
                        break;
                    case MenuId.Messenger:
                        if (Activity is MessengerActivity) return;
                        var intent = new Intent(Activity, typeof(MessengerActivity));
                        // ReorderToFront brings an existing MessengerActivity forward instead of
                        // stacking a new one; the Community case does the same for MainActivity.
                        intent.SetFlags(ActivityFlags.ReorderToFront);
                        StartActivity(intent);
                        break;
                    case MenuId.Community:
                        if (Activity is MainActivity) return;
                        var boardIndexIntent = new Intent(Activity, typeof(MainActivity));
                        boardIndexIntent.SetFlags(ActivityFlags.ReorderToFront);
                        StartActivity(boardIndexIntent);
                        break;
                    case MenuId.Settings:
                        if (Activity is SettingsActivity) return;
                        var settingsIntent = new Intent (Activity, typeof (SettingsActivity));
                        StartActivity (settingsIntent);
                        break;
                }
                // Reached after a new activity is started, or for a MenuId that has no case; the
                // menu is closed only when the host is a BaseSlidingMenuActivity.
                var activity = Activity as BaseSlidingMenuActivity;
                if (activity != null)
                    activity.SlidingMenu.ShowContent ();
                
            }
        }
    }
}

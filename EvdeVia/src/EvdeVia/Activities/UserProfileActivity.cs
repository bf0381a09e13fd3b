/*
 * Shows a member's profile: a header fragment above one action bar tab per profile tab the service
 * sends. OnCreate fetches the profile and checks whether it belongs to the current member on a
 * worker task. ShowProfile then builds the header and tabs on the UI thread. profileTabs is filled
 * in tab order, so OnTabSelected can swap in a tab's fragment by its position. The options menu
 * adds a search for this member's content.
 */
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using EvdeVia.Fragments;
using EvdeVia.Fragments.Messenger;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

using ActionBar = Com.Actionbarsherlock.App.ActionBar;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace EvdeVia.Activities
{
    /// <summary>
    /// A member's profile: the header, then one action bar tab per profile tab the service sends,
    /// the default one selected.
    /// </summary>
    [Activity(Label = "Profile")]
    public class UserProfileActivity : BaseSlidingMenuActivity
    {
        /// <summary>
        /// Intent extra with the profile's member id; a missing value reads as -1.
        /// </summary>
        public const string UserIdKey = "UserId";

        /// <summary>
        /// Holds the tabs in action bar order; an entry's index equals its tab's position.
        /// </summary>
        private readonly List<UserProfileTab> profileTabs = new List<UserProfileTab>();

        public int UserId { get; private set; }

        public override void OnCreate(Bundle bundle)
        {
            // Read before base.OnCreate so the id is set before any base setup runs.
            UserId = Intent.GetIntExtra(UserIdKey, -1);
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.UserProfileLayout);

            // The current user is read here too, off the UI thread, so the fragments find it cached.
            TaskFactory.StartNew(() =>
                {
                    var profile = JalleNiaServiceClient.Factory.Create().GetMemberProfile(UserId);
                    var isCurrentUser = ((NorrimexApplication)Application).CurrentUser.Id == UserId;

                    RunOnUiThread(() => ShowProfile(profile, isCurrentUser));
                }, this);
        }

        private void ShowProfile(MemberProfile profile, bool isCurrentUser)
        {
            if (isCurrentUser)
            {
                // The My Profile menu entry is marked only when the profile is the member's own.
                SelectedMenuId = MenuId.MyProfile;
            }
            SupportActionBar.Title = profile.Member.Name;

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.profileHeaderContainer, new UserProfileHeaderFragment(profile))
                .Commit();

            // Tabs follow their Position values; a null tab list gives no tabs.
            var tabInfos = (profile.ProfileTabs ?? new List<TabInfo>()).OrderBy(t => t.Position).ToList();
            // FindIndex returns -1 when no tab has the default key, and Max turns that into 0, so
            // the first tab is selected.
            var selected = System.Math.Max(0, tabInfos.FindIndex(t => t.Key == profile.DefaultTabKey));
            SupportActionBar.NavigationMode = ActionBar.NavigationModeTabs;
            for (int i = 0; i < tabInfos.Count; i++)
            {
                // Each tab's fragment is built once here and reused on every selection. It is
                // added before AddTab because selecting a tab calls OnTabSelected, which looks up
                // profileTabs by position.
                profileTabs.Add(new UserProfileTab(tabInfos[i], CreateTabFragment(tabInfos[i].Key, profile)));
                SupportActionBar.AddTab(SupportActionBar.NewTab().SetText(tabInfos[i].Label).SetTabListener(this), i == selected);
            }
        }

        /// <summary>
        /// Friends and status (feed) tabs have their own lists; any other tab shows the overview.
        /// </summary>
        private static Android.Support.V4.App.Fragment CreateTabFragment(string key, MemberProfile profile)
        {
            // Matching ignores case, and a null key shows the overview.
            switch ((key ?? string.Empty).ToLowerInvariant())
            {
                case "friends":
                    return new UserProfileFriendsFragment(profile);
                case "status":
                case "feed":
                    return new UserProfileFeedFragment(profile);
                default:
                    return new UserProfileOverviewFragment(profile);
            }
        }

        public override void OnTabSelected(ActionBar.Tab tab, FragmentTransaction transaction)
        {
            // The fragment is found by the tab's position, which matches its index in profileTabs.
            transaction.Replace(Resource.Id.profileTabContainer, profileTabs[tab.Position].Fragment);
        }

        public override bool OnCreateOptionsMenu(Com.Actionbarsherlock.View.IMenu menu)
        {
            NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.FindUserContent);

            return true;
        }

        /// <summary>
        /// Find user content lists this member's content.
        /// </summary>
        public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem menuItem)
        {
            if ((NorrimexActionMenuItemId)menuItem.ItemId == NorrimexActionMenuItemId.FindUserContent)
            {
                // Opens the content list filtered to this member by passing the member id and the
                // user search type.
                var intent = new Intent(this, typeof(ContentIFollowActivity));
                intent.PutExtra(SearchResult.ParameterUserId, UserId);
                intent.PutExtra(SearchResult.ParameterSearchType, SearchResult.SearchTypeUser);
                StartActivity(intent);
                return true;
            }

            return base.OnOptionsItemSelected(menuItem);
        }
    }
}

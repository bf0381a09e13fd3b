/*
 * Lists a member's profile overview through an adapter built from the profile's Id. SetProfile
 * stores the profile and starts asynchronous adapter creation when the fragment is attached and
 * has no adapter yet.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Actionbarsherlock.App;
using EvdeVia.Activities;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Fragments 
{
    public class UserProfileOverviewFragment : AbstractListFragment<UserOverviewAdapter, MemberProfileOverviewUnion>
    {
        /// <summary>
        /// Must be set before an adapter is created, because CreateAdapter reads profile.Id.
        /// </summary>
        private MemberProfile profile;

        public UserProfileOverviewFragment()
        {
        }

        public UserProfileOverviewFragment(MemberProfile profile)
        {
            this.profile = profile;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnViewCreated(View p0, Bundle p1)
        {
            base.OnViewCreated(p0, p1);

            ListView.Divider = null;
            ListView.DividerHeight = 0;
        }

        protected override UserOverviewAdapter CreateAdapter(Android.App.Activity context, UserOverviewAdapter currentAdapter)
        {
            return new UserOverviewAdapter(context, profile.Id, currentAdapter);
        }

        #region Data load and setting methods

        /// <summary>
        /// When an adapter already exists InitAdapterAsync returns early, so the new profile is
        /// only used the next time CreateAdapter runs.
        /// </summary>
        public void SetProfile(MemberProfile memberProfile)
        {
            profile = memberProfile;
            if (Activity != null)
            {
                InitAdapterAsync(Activity);
            }
        }

        #endregion
    }
}

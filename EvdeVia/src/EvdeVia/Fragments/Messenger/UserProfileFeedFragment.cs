/*
 * List fragment for one member's status feed: the adapter loads statuses by the profile's Id, and
 * the list gets a UserProfileStatusEditor header.
 */
using Android.App;
using Android.OS;
using Android.Views;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Fragments.Messenger
{
    public class UserProfileFeedFragment : AbstractListFragment<UserStatusesAdapter, Status>
    {
        private MemberProfile profile;

        public UserProfileFeedFragment()
        {
           
        }

        /// <summary>
        /// Chains to the parameterless constructor and keeps the profile for CreateAdapter.
        /// </summary>
        public UserProfileFeedFragment(MemberProfile profile):this()
        {
            this.profile = profile;
        }

        protected override UserStatusesAdapter CreateAdapter(Activity context, UserStatusesAdapter currentAdapter)
        {
            // profile must be set before this runs, through the constructor or SetProfile, since
            // its Id is read here.
            return new UserStatusesAdapter(context, currentAdapter, profile.Id);
        }

        public override View OnCreateView(LayoutInflater p0, ViewGroup p1, Bundle p2)
        {
            var view = base.OnCreateView(p0, p1, p2);

            SetListViewHeader(view, p0, Resource.Layout.UserProfileStatusEditor);

            return view;
        }

        public void SetProfile(MemberProfile memberProfile)
        {
            profile = memberProfile;
            // Before the fragment has an activity, only the field changes; once attached, the
            // adapter is rebuilt for the new member.
            if (Activity != null)
            {
                InitAdapterAsync(Activity);
            }
        }
    }
}

/*
 * Shows a member's friends as a list under a header that says "YOUR FRIENDS" for the signed-in
 * user and "<name>'s FRIENDS" for anyone else, and opens a friend's profile on tap. The profile
 * arrives through the constructor or SetProfile and must be set before the view or the adapter is
 * created, because both read it. SetProfile reloads the adapter only while the fragment is
 * attached to an activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using EvdeVia.Activities;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;
using EvdeVia.Utils;

namespace EvdeVia.Fragments
{
	public class UserProfileFriendsFragment : AbstractListFragment<UserFriendsAdapter, MemberInfo>
	{
		private MemberProfile profile;

		public UserProfileFriendsFragment () { }
		
		public UserProfileFriendsFragment (MemberProfile profile)
		{
			this.profile = profile;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater p0, ViewGroup p1, Bundle p2)
		{
			View mainContent = base.OnCreateView (p0, p1, p2);
			View customHeader = Activity.LayoutInflater.Inflate (Resource.Layout.UserProfile_FragmentFriendsHeader, null, false);
			// The header text depends on whether the shown profile's member id equals the current
			// user's id, taken from the application object.
			var headerText = profile.Member.Id == ((NorrimexApplication)Activity.Application).CurrentUser.Id ? "YOUR FRIENDS" : profile.Member.Name + "'s FRIENDS";
			customHeader.FindViewById<TextView>(Resource.Id.UserProfile_FragmentFriendsHeaderTextView).Text = headerText;

			SetListViewHeader (mainContent, p0, customHeader);
			
			return mainContent;
		}

		public override void OnListItemClick (ListView p0, View p1, int p2, long p3)
		{
			// The adapter's row id is used as the friend's member id, narrowed to int; the header
			// row opens nothing.
			if (p2 < p0.HeaderViewsCount)
				return;
			int friendId = (int)p3;
			Activity.ShowUserProfile (friendId);
		}

		protected override UserFriendsAdapter CreateAdapter (Activity context, UserFriendsAdapter currentAdapter)
		{
			// The adapter is keyed by the profile's own Id, not by profile.Member.Id, and receives
			// the previous adapter so the base class can hand over its state.
			return new UserFriendsAdapter (context, currentAdapter, profile.Id);
		}

		public void SetProfile (MemberProfile memberProfile)
		{
			profile = memberProfile;
			// Before the fragment is attached there is no Activity, so the new profile is only
			// stored and is used when the adapter is created later.
			if (Activity != null)
				InitAdapterAsync (Activity);
		}
	}
}

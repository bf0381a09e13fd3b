/*
 * Fills the top of a user profile: name, avatar, join date and the latest status with its relative
 * time. Data is bound when the view is created if a profile is already known, and again from
 * SetProfile when a different profile object arrives. BindProfileData reads the join date and
 * photo from its argument but the name and status from the profile field, so the field must
 * already hold the same profile, which SetProfile ensures by assigning it first. UserProfileTab is
 * a small holder that pairs a tab's info with its fragment.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Com.Actionbarsherlock.App;
using Com.Actionbarsherlock.View;
using EvdeVia.Activities;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Utils;

namespace EvdeVia.Fragments
{
	public class UserProfileHeaderFragment : SherlockFragment
	{
		private MemberProfile profile;

		public UserProfileHeaderFragment () { }
		
		public UserProfileHeaderFragment (MemberProfile profile)
		{
			this.profile = profile;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater p0, ViewGroup p1, Bundle p2)
		{
			View mainView = p0.Inflate (Resource.Layout.UserProfile_FragmentHeader, p1, false);
			
			if (profile != null)
				BindProfileData (mainView, profile);
			
			return mainView;
		}

		public void BindProfileData (View view, MemberProfile newMemberProfile)
		{
			TextView nameTextView = view.FindViewById<TextView> (Resource.Id.UserProfile_UserNameTextView);
			var statusLayout = view.FindViewById(Resource.Id.UserProfile_StatusLayout);
			var statusTextView = view.FindViewById<TextView> (Resource.Id.UserProfile_StatusTextView);
			var statusDateTextView = view.FindViewById<TextView> (Resource.Id.UserProfile_StatusDateTextView);
			ImageView avatarImageView = view.FindViewById<ImageView> (Resource.Id.UserProfile_HeaderUserImageView);
            TextView joinDateTextView = view.FindViewById<TextView> (Resource.Id.UserProfile_HeaderJoinedDateTextView);
            // The join date is stored as Unix time and shown as month abbreviation, day and
            // four-digit year.
            joinDateTextView.Text = JalleNia.Mobile.SharedCode.Utils.DateUtils.FromUnixTime(newMemberProfile.Member.JoinDate).ToString("MMM dd, yyyy");
			
            // Tapping the status shows its full text in a long toast, but only when the profile
            // currently has a non-blank status.
            statusTextView.Click += (sender, args) =>
            {
				if (profile.LastStatus != null && !string.IsNullOrWhiteSpace(profile.LastStatus.Content))
				{
            		Toast.MakeText(Activity, statusTextView.Text, ToastLength.Long).Show();
				}
            };

			nameTextView.Text = profile.Member.Name;

			// The avatar is bound only when a photo exists; otherwise the image view keeps
			// whatever it showed before.
			if (newMemberProfile.Member != null && newMemberProfile.Member.Photo != null)
				avatarImageView.BindPhoto (Activity, newMemberProfile.Member.Photo);

			// The status row appears only when the status has non-blank content and a positive
			// date; a status without a date is hidden entirely.
			if (profile.LastStatus != null && !string.IsNullOrWhiteSpace(profile.LastStatus.Content) && profile.LastStatus.Date > 0)
			{
				statusLayout.Visibility = ViewStates.Visible;

				if (!string.IsNullOrWhiteSpace(profile.LastStatus.Content))
				{
					// The status content is HTML and is converted to styled text rather than shown
					// raw.
					statusTextView.TextFormatted = Html2SpanConverter.FromHtml(Activity, profile.LastStatus.Content);
				}
				else
				{
					statusTextView.Text = String.Empty;
				}

                statusDateTextView.Text = profile.LastStatus.Date == 0 ? String.Empty : profile.LastStatus.Date.FromUnixTime().GetRelativeFormattedTime ();
			}
            else
            {
				// The row is hidden and both texts are cleared so text from an earlier profile
				// does not remain.
				statusLayout.Visibility = ViewStates.Gone;
				statusTextView.Text = String.Empty;
				statusDateTextView.Text = String.Empty;
			}
		}

		public void SetProfile(MemberProfile newMemberProfile)
		{
			// Compares references, so an equal but newly loaded profile object still triggers a
			// rebind.
			if (profile == newMemberProfile) return;
			
			profile = newMemberProfile;
			// Binds into the fragment's current root view, which exists only after OnCreateView
			// has run.
			BindProfileData(View, newMemberProfile);
		}
	}

	/// <summary>
	/// Holds one profile tab; IsAdded lets the owner record whether the fragment has already been
	/// added to the screen.
	/// </summary>
	public class UserProfileTab
	{
		public TabInfo TabInfo { get; set; }
		public Android.Support.V4.App.Fragment Fragment { get; set; }
		public bool IsAdded { get; set; }
		
		public UserProfileTab (TabInfo tabInfo, Android.Support.V4.App.Fragment fragment)
		{
			TabInfo = tabInfo;
			Fragment = fragment;
		}
	}
}

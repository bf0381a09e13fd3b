using Android.Content;
using Android.Views;

using EvdeVia;
using JalleNia.Mobile.SharedCode;
using Com.Actionbarsherlock.App;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Static methods to define common things that all Activities need
    /// to implement.
    /// </summary>
	public static class ActivityExt
	{
        /// <summary>
        /// An Activity with a UserProfile image.
        /// </summary>
        /// <param name="activity">Activity.</param>
        /// <param name="view">View.</param>
        public static void OnUserClickImpl(this Context activity, View view) {
            int userId;
            // Views without a member id (the view holders' tag, or a UserId set on the user
            // views) are ignored, so the same handler can sit on any view.
            var userIdObj = view.GetTag(Resource.Id.MemberIdTagId);
            var hasUserId = view as EvdeVia.Views.IHasUserId;
            if (userIdObj == null && (hasUserId == null || hasUserId.UserId <= 0))
                return;
            userId = userIdObj != null ? (int)userIdObj : hasUserId.UserId;
            ShowUserProfile(activity, userId);
        }

        public static void ShowUserProfile(this Context context, int userId)
        {
            var userIdIntent = new Intent(context, typeof(UserProfileActivity));
            // The "UserId" key must match the key UserProfileActivity reads.
            userIdIntent.PutExtra("UserId", userId);
            context.StartActivity(userIdIntent);
        }

        public static void ShowNotificationsImpl (this INorrimexFragmentActivity activity, View view, bool isAddToBackStack = true)
        {
            var act = (Android.App.Activity)activity;
            var intent = new Intent(act, typeof(NotificationsActivity));
            act.StartActivity(intent);
        }

        /// <summary>
        /// All Activities can have a necessary Chevron and ActionBarSherlock ActionBar.
        /// </summary>
        /// <param name="activity">Activity.</param>
        /// <returns>If there is a custom actionBar view, returns the view. Usually
        /// an ImageView containing the Icon (anchored right or Center). Otherwise null</returns>
        public static void SetupActionBar(this INorrimexActivity activity) {
            SetupActionBarInternal(activity);
        }

        public static View SetupActionBar (this INorrimexActivity activity,
            int actionBarCustomView)
        {
           return SetupActionBarInternal(activity, actionBarCustomView);
        }

        /// <summary>
        /// Shared setup for both SetupActionBar overloads: standard navigation, up arrow, title and
        /// nav icon. A custom view is inflated and added only when a layout id is given.
        /// </summary>
        public static View SetupActionBarInternal(INorrimexActivity activity, int? actionBarCustomView = null)
        {
            activity.SupportActionBar.NavigationMode = ActionBar.NavigationModeStandard;
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetDisplayShowTitleEnabled(true);
            activity.SupportActionBar.SetIcon(Resource.Drawable.ic_nav);

            // we set the content in code so that it takes the ENTIRE height of the
            // ActionBar BUT the Icon is aligned to the center vertically.
            // Feed in the action bar custom view to show up on the right side of the
            // ActionBar.
            if (actionBarCustomView != null)
            {
                View view = activity.LayoutInflater.Inflate(actionBarCustomView.Value, null);
                // Full action bar height with right and centre-vertical gravity puts the icon on
                // the right, centred vertically.
                activity.SupportActionBar.SetCustomView(view, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.FillParent, GravityFlags.Right | GravityFlags.CenterVertical));
                activity.SupportActionBar.SetDisplayShowCustomEnabled(true);
                return view;
            }
            return null;
        }

        public static int Dp2Px (this Context context, int dp)
        {
            var displayMetrics = context.Resources.DisplayMetrics;
            // Rounds to the nearest pixel, e.g. 10 dp at density 1.5 gives 15.5 and becomes 15;
            // adding 0.5 gives 16.
            return (int) (dp * displayMetrics.Density + 0.5);
        }
	}
}

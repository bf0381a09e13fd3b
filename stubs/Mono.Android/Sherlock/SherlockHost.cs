// Stand-in helper (no Android counterpart): lets the device reach an activity's action bar, options menu and action mode.
using Android.App;

namespace Com.Actionbarsherlock.App
{
	internal static class SherlockHost
	{
		internal static ActionBar ActionBarOf (Activity activity)
		{
			var fragmentActivity = activity as SherlockFragmentActivity;
			if (fragmentActivity != null)
				return fragmentActivity.SupportActionBar;
			var sherlockActivity = activity as SherlockActivity;
			return sherlockActivity == null ? null : sherlockActivity.SupportActionBar;
		}
	}
}

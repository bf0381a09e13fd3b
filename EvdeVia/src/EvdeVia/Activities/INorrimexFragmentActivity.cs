/*
 * Extends the activity contract for fragment hosts by adding the support fragment manager and a
 * notifications handler that takes the clicked view.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Com.Google.Analytics.Tracking.Android;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using ActionBar = Com.Actionbarsherlock.App.ActionBar;

namespace EvdeVia.Activities
{


    public interface INorrimexFragmentActivity : INorrimexActivity, IAnalyticAware
    {
        FragmentManager SupportFragmentManager { get; }

        void ShowNotifications(View view);
    }
}

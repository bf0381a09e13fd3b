using Android.Views;
using Android.Util;
using Android.OS;
using Android.Content;
using Java.Interop;
using Android.Support.V4.App;

namespace EvdeVia.Activities
{
	using Android.Support.V4.Content;


	using Com.Actionbarsherlock.App;


    /// <summary>
    /// Base for fragment screens with action bar tabs; the tab callbacks do nothing unless a
    /// subclass overrides them.
    /// </summary>
    public class BaseActionBarActivity : SherlockFragmentActivity,
		INorrimexFragmentActivity,
		ActionBar.ITabListener
    {
	    /// <summary>
	    /// Subclasses override this to pick a different theme; it is read once, before
	    /// base.OnCreate.
	    /// </summary>
	    protected virtual int ThemeSherlock { get { return Resource.Style.Theme_Sherlock_Light; } }

	    public Com.Google.Analytics.Tracking.Android.GoogleAnalytics AnalyticsInstance { get; set; }


	    public Com.Google.Analytics.Tracking.Android.Tracker AnalyticsTracker { get; set; }

	    protected override void OnCreate (Bundle bundle)
	    {
		    // Theme and analytics are set before base.OnCreate; the tracker must exist before
		    // OnStart sends a view.
		    SetTheme(ThemeSherlock);
            this.SetupAnalytics(this);
		    base.OnCreate (bundle);
	    }


        ///<summary>Do not create non-static method, since this will be killer
        /// for derivatives but leave DOC. if you doesn't want to 
        /// setup onClick event of your control
        /// by using code and wants to use layout xml file.</summary>
        /// <remarks>This method should be declared as public,
        /// since it will be called by Android's internal library!</remarks>
        [Java.Interop.ExportAttribute]
        public void OnUserClick(View view)
        {
            this.OnUserClickImpl(view);
        }

        ///<summary>This method should be declared as public,
        /// since it will be called by Android's internal library!</summary>
        [Java.Interop.ExportAttribute]
        public void ShowNotifications(View view)
        {
            this.ShowNotificationsImpl(view);
        }

        public virtual void OnTabReselected (ActionBar.Tab p0, FragmentTransaction p1)
		{
			// At the moment unimplemented
		}

		public virtual void OnTabSelected (ActionBar.Tab tab, FragmentTransaction transaction)
		{
			// At the moment unimplemented
		}

        public virtual void OnTabUnselected(ActionBar.Tab p0, FragmentTransaction transaction)
		{
			// At the moment unimplemented
		}

	    protected override void OnStart ()
		{
			base.OnStart ();

		    // Whitespace-only titles also fall back to the class name here.
		    AnalyticsTracker.SendView(!string.IsNullOrWhiteSpace(this.Title)
		        ? this.Title
		        : this.GetType().Name);
		}
	}
}

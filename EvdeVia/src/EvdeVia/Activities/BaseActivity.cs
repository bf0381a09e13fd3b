using Android.App;
using Android.Views;
using Android.Util;
using Android.OS;
using Android.Content;

namespace EvdeVia.Activities
{
	using Com.Actionbarsherlock.App;

	using JalleNia.Mobile.SharedCode.DataContract;
	using JalleNia.Mobile.SharedCode.ServiceContract;
	using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

	using EvdeVia.Fragments;

	/// <summary>
	/// Base for plain screens: applies the theme, action bar and analytics, and routes layout click
	/// handlers to shared code.
	/// </summary>
	public abstract class BaseActivity : SherlockActivity, INorrimexActivity, IAnalyticAware
	{
		public Com.Google.Analytics.Tracking.Android.GoogleAnalytics AnalyticsInstance { get; set; }


		public Com.Google.Analytics.Tracking.Android.Tracker AnalyticsTracker { get; set; }

		/// <summary>
		/// Theme must be set before base.OnCreate so the action bar and views inflate with it.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			SetTheme(Resource.Style.Theme_Sherlock_Light_DarkActionBar);

			base.OnCreate (bundle);

			this.SetupActionBar();

            this.SetupAnalytics(this);
		}


        ///<summary>Do not create non-static method, since this will be killer
        /// for derivatives but leave DOC. if you doesn't want to 
        /// setup onClick event of your control
        /// by using code and wants to use layout xml file.</summary>
        [Java.Interop.Export]
        public void OnUserClick(View view)
        {
            this.OnUserClickImpl(view);
        }

        /// <summary>
        /// Shows a wait dialog; the caller dismisses it.
        /// </summary>
        protected ProgressDialog ShowWaitDialog(string title, string message)
        {
            return ProgressDialog.Show(this, title, message, true);
        }


        protected override void OnStart ()
		{
			base.OnStart ();

		    // The screen view is reported on every start, so returning to this screen counts
		    // again; an activity without a title is reported under its class name.
		    AnalyticsTracker.SendView(!string.IsNullOrEmpty(this.Title)
		        ? this.Title
		        : this.GetType().Name);
		}
	}
}

/*
 * Hosts a sliding side menu behind the activity's content. On create it applies the theme, puts a
 * MainMenuFragment into the behind frame, sets the menu offset to a third of the screen width,
 * builds the custom action bar and sets up analytics. After creation, a background task reads the
 * current user's count of new notifications. On the UI thread it then hides the bar's progress
 * spinner, shows the count and subscribes to push-notification changes so the count stays current.
 * OnDestroy drops that subscription. The selected menu id lives here and is copied into the menu
 * fragment, and the Home button toggles the menu.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using Android.Util;

using Com.Actionbarsherlock.App;

using SlidingMenuBinding.Lib.App;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

using EvdeVia.Fragments;

using Fragment = Android.Support.V4.App.Fragment;

namespace EvdeVia.Activities
{
	// There is a reason why we are checking API version here, don't trust Lint
	// ReSharper disable CheckNamespace
    // ReSharper disable InconsistentNaming
    [Android.App.Activity(Label = "Base Activity")]
	public class BaseSlidingMenuActivity : SlidingFragmentActivity,
		ActionBar.ITabListener,
		INorrimexFragmentActivity
	{
        private View topActionBarView;

        private MenuId selectedMenuId;

        private MainMenuFragment mainMenuFragment;

        private EventHandler<PushNotificationEventArgs> pushNotificationsHandler;

        /// <summary>
        /// Setting this before OnCreate only stores the value; OnCreate copies it into the fragment
        /// once the fragment exists.
        /// </summary>
        public MenuId SelectedMenuId
        {
            get { return this.selectedMenuId; }
            set
            {
                this.selectedMenuId = value;

                if (this.mainMenuFragment != null)
                {
                    this.mainMenuFragment.SelectedMenuId = this.selectedMenuId;
                }
            }
        }

	    protected virtual int ThemeSherlock { get { return Resource.Style.Theme_Sherlock_Light; } }

	    public Com.Google.Analytics.Tracking.Android.GoogleAnalytics AnalyticsInstance { get; set; }

	    public Com.Google.Analytics.Tracking.Android.Tracker AnalyticsTracker { get; set; }

	    protected override void OnStart()
	    {
	        base.OnStart();

            this.AnalyticsTracker.SendView(!string.IsNullOrWhiteSpace(this.Title)
                ? this.Title
                : this.GetType().Name);
        }

        /// <summary>
        /// The theme is set before base.OnCreate so that it is in place before the base class
        /// builds its views.
        /// </summary>
        public override void OnCreate(Bundle bundle)
	    {
	        SetTheme(this.ThemeSherlock);
            base.OnCreate(bundle);

            // set the content view
            this.SetBehindContentView(Resource.Layout.main_menu_frame);  // same as what SherlockActivity does to change content view

            // fragment stuff
            var fragmentTransaction = this.SupportFragmentManager.BeginTransaction();
            // The fragment is kept in a field so SelectedMenuId can update it later.
            this.mainMenuFragment = new MainMenuFragment();
            fragmentTransaction.Replace(Resource.Id.main_menu_frame, mainMenuFragment);
            fragmentTransaction.Commit();

            // customize the SlidingMenu
            int screenWidth;
            // Newer API levels read the width through GetSize, and older ones through the Width
            // property.
            if ((int)Build.VERSION.SdkInt > 10)
            {
                var size = new Point();
                this.WindowManager.DefaultDisplay.GetSize(size);
                screenWidth = size.X;
            }
            else
            {
                screenWidth = this.WindowManager.DefaultDisplay.Width;
            }

            // Integer division: a 1080-pixel-wide screen gives an offset of 360, and so does 1082.
            this.SlidingMenu.BehindOffset = screenWidth / 3;
            this.SlidingMenu.SlidingEnabled = true;

            // A null result from an overriding SetupActivityActionBar makes OnPostCreate skip all
            // notification work.
            this.topActionBarView = this.SetupActivityActionBar();

            this.SetSlidingActionBarEnabled(true);

            // This copies any id that was set before the fragment existed.
            this.mainMenuFragment.SelectedMenuId = this.SelectedMenuId;

            this.SetupAnalytics(this);
        }

        /// <summary>
        /// Subclasses override this to use another action bar layout. The returned view is searched
        /// for the progress bar and the notifications text.
        /// </summary>
        protected virtual View SetupActivityActionBar()
        {
           return this.SetupActionBar(Resource.Layout.main_menu_actionbar);
        }

	    public override void OnPostCreate(Bundle savedInstanceState)
	    {
	        base.OnPostCreate(savedInstanceState);

            if (this.topActionBarView == null)
            {
                return;
            }

            TaskFactory.StartNew(() =>
            {
                // The count stays -1 when there is no user, the user has no notifications, or the
                // read throws, and -1 is then shown.
                int notificationsCount = -1;
                Member member = null;
                try
                {
                    // A failed cast or any other exception here is logged, and the UI update below
                    // still runs.
                    member = ((NorrimexApplication)this.Application).CurrentUser;
                    if(member != null && member.Notifications != null)
                    {
                        notificationsCount = member.Notifications.New;
                    }
                }
                catch (Exception jex)
                {
                    Log.Error("MainActivity", jex.Message);
                }

                // View changes must run on the UI thread, so the result is posted back there.
                this.RunOnUiThread(() =>
                {
                    // hide the progress bar
                    var pb = this.topActionBarView.FindViewById<ProgressBar>(Resource.Id.progressBar);
                    if (pb != null)
                    {
                        pb.Visibility = ViewStates.Gone;
                    }

                    var notificationsText = this.topActionBarView.FindViewById<TextView>(Resource.Id.notificationsText);

                    // Without the text view no push handler is subscribed, so OnDestroy has
                    // nothing to remove.
                    if (notificationsText == null)
                    {
                        return;
                    }

                    notificationsText.Text = notificationsCount.ToString(CultureInfo.InvariantCulture);
                    // The handler refers to this activity's views, so it is removed at destroy.
                    JalleNiaServiceClient.Factory.PushNotificationsChanged += this.pushNotificationsHandler = (sender, args) =>
                    {
                        // Only the first item keyed "notifications" counts, and other keys are
                        // ignored.
                        var dataItem = args.PushNotifications
                            .FirstOrDefault(i => i.Key == "notifications");
                        if (dataItem != null)
                        {
                            this.RunOnUiThread(() =>
                            {
                                if (member != null && member.Notifications != null)
                                {
                                    // The cached member is updated with the parsed value; for
                                    // example, "5" sets New to 5. The text view shows the raw
                                    // string.
                                    member.Notifications.New = notificationsCount = Convert.ToInt32(dataItem.Value);
                                }
                                notificationsText.Text = dataItem.Value;
                            });
                        }
                    };
                });
            }, this);
	    }

	    protected override void OnDestroy()
	    {
	        // This runs before base.OnDestroy, so once destruction proceeds the handler no longer
	        // updates this activity.
	        JalleNiaServiceClient.Factory.PushNotificationsChanged -= this.pushNotificationsHandler;
	        base.OnDestroy();
	    }

	    public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem item)
		{
			switch(item.ItemId)
			{
			// The Home item (the action bar icon) opens or closes the sliding menu, and returning
			// true consumes the event.
			case Android.Resource.Id.Home:
				this.Toggle();
				return true;
			}

			return base.OnOptionsItemSelected (item);
		}

		/// <summary>
		/// The tab callbacks do nothing here and are virtual so that subclasses can react to tabs.
		/// </summary>
		public virtual void OnTabReselected (ActionBar.Tab p0, Android.Support.V4.App.FragmentTransaction p1)
		{
			// At the moment unimplemented
		}

		public virtual void OnTabSelected (ActionBar.Tab tab, Android.Support.V4.App.FragmentTransaction transaction)
		{
			// At the moment unimplemented
		}

        public virtual void OnTabUnselected(ActionBar.Tab p0, Android.Support.V4.App.FragmentTransaction p1)
        {
            // At the moment unimplemented
        }

        ///<summary>Do not create non-static method, since this will be killer
        /// for derivatives but leave DOC. if you doesn't want to 
        /// setup onClick event of your control
        /// by using code and wants to use layout xml file.</summary>
        /// <remarks>This method should be declared as public,
        /// since it will be called by Android's internal library!</remarks>
        [Java.Interop.Export]
        public void OnUserClick(View view)
        {
            // Layouts call this through their onClick attribute, and it forwards to the shared
            // OnUserClickImpl.
            this.OnUserClickImpl(view);
        }

        ///<summary>This method should be declared as public,
        /// since it will be called by Android's internal library!</summary>
        [Java.Interop.Export]
        public void ShowNotifications(View view)
        {
            // Layouts call this through their onClick attribute, and it forwards to
            // ShowNotificationsImpl.
            this.ShowNotificationsImpl(view);
        }
	}
}

// Stand-in for Com.Actionbarsherlock.App (ActionBar, SherlockActivity, SherlockFragmentActivity, SherlockFragment, SherlockListFragment).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Com.Actionbarsherlock.View;

namespace Com.Actionbarsherlock.App
{
	public class ActionBar : Java.Lang.Object
	{
		public const int NavigationModeStandard = 0;
		public const int NavigationModeList = 1;
		public const int NavigationModeTabs = 2;

		public readonly List<Tab> Tabs = new List<Tab> ();

		readonly Activity owner;
		string title;
		Tab selectedTab;
		int firedNavigationIndex = -1;
		bool menuPosted;

		internal ActionBar (Activity owner)
		{
			this.owner = owner;
		}

		public int NavigationMode { get; set; }
		public int SelectedNavigationIndex { get; private set; }
		public string Title { get { return title ?? owner.Title; } set { title = value; } }
		public string Subtitle { get; set; }
		public bool IsShowing { get; private set; } = true;
		public int Icon { get; private set; }
		public Android.Views.View CustomView { get; private set; }
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public bool DisplayShowCustomEnabled { get; private set; }
		public bool DisplayShowHomeEnabled { get; private set; } = true;
		public bool DisplayShowTitleEnabled { get; private set; } = true;
		public bool DisplayUseLogoEnabled { get; private set; }
		public ISpinnerAdapter NavigationAdapter { get; private set; }
		public IOnNavigationListener NavigationListener { get; private set; }
		internal Menu OptionsMenu { get; private set; }
		internal ActionMode ActionMode { get; set; }

		public Context ThemedContext {
			// Returns the activity itself; ActionBarSherlock gives a context themed for widgets
			// shown on the action bar.
			get { return owner; }
		}

		public void Hide () { IsShowing = false; }
		public void SetIcon (int resId) { Icon = resId; }
		/// <summary>
		/// The layout params are dropped here; ActionBarSherlock applies them to the custom view.
		/// </summary>
		public void SetCustomView (Android.Views.View view, LayoutParams layoutParams) { CustomView = view; }
		public void SetDisplayHomeAsUpEnabled (bool value) { DisplayHomeAsUpEnabled = value; }
		public void SetDisplayShowCustomEnabled (bool value) { DisplayShowCustomEnabled = value; }
		public void SetDisplayShowHomeEnabled (bool value) { DisplayShowHomeEnabled = value; }
		public void SetDisplayShowTitleEnabled (bool value) { DisplayShowTitleEnabled = value; }
		public void SetDisplayUseLogoEnabled (bool value) { DisplayUseLogoEnabled = value; }

		// Like a spinner, the listener hears of the selection after layout, once per change.
		public void SetListNavigationCallbacks (ISpinnerAdapter adapter, IOnNavigationListener callback)
		{
			NavigationAdapter = adapter;
			NavigationListener = callback;
			firedNavigationIndex = -1;
			Host.Post (FireNavigation);
		}

		public Tab NewTab ()
		{
			return new Tab ();
		}


		public virtual void AddTab (Tab tab, bool setSelected)
		{
			tab.Position = Tabs.Count;
			Tabs.Add (tab);
			if (setSelected)
				SelectTab (tab);
		}

		public virtual void SetSelectedNavigationItem (int position)
		{
			if (NavigationMode == NavigationModeTabs) {
				if (position >= 0 && position < Tabs.Count)
					SelectTab (Tabs [position]);
				return;
			}
			SelectedNavigationIndex = position;
			Host.Post (FireNavigation);
		}

		void FireNavigation ()
		{
			if (NavigationListener == null || NavigationMode != NavigationModeList || SelectedNavigationIndex == firedNavigationIndex)
				return;
			firedNavigationIndex = SelectedNavigationIndex;
			var list = NavigationAdapter as IListAdapter;
			long id = list != null && SelectedNavigationIndex < list.Count ? list.GetItemId (SelectedNavigationIndex) : SelectedNavigationIndex;
			NavigationListener.OnNavigationItemSelected (SelectedNavigationIndex, id);
		}

		// The tab listeners get one transaction of the activity's fragment manager, committed after them.
		internal void SelectTab (Tab tab)
		{
			var activity = owner as FragmentActivity;
			var transaction = activity == null ? null : activity.SupportFragmentManager.BeginTransaction ();
			if (tab == selectedTab) {
				if (tab.TabListener != null)
					tab.TabListener.OnTabReselected (tab, transaction);
			} else {
				if (selectedTab != null && selectedTab.TabListener != null)
					selectedTab.TabListener.OnTabUnselected (selectedTab, transaction);
				selectedTab = tab;
				SelectedNavigationIndex = tab.Position;
				if (tab.TabListener != null)
					tab.TabListener.OnTabSelected (tab, transaction);
			}
			if (transaction != null && !transaction.IsEmpty)
				transaction.Commit ();
		}

		// The options menu: the activity's items, then those of each added fragment with an options menu.
		internal void BuildOptionsMenu ()
		{
			menuPosted = false;
			var menu = new Menu ();
			var fragmentActivity = owner as SherlockFragmentActivity;
			if (fragmentActivity != null) {
				fragmentActivity.OnCreateOptionsMenu (menu);
				fragmentActivity.SupportFragmentManager.DispatchCreateOptionsMenu (menu);
			} else if (owner is SherlockActivity) {
				((SherlockActivity)owner).OnCreateOptionsMenu (menu);
			}
			OptionsMenu = menu;
		}

		internal void InvalidateOptionsMenu ()
		{
			if (menuPosted)
				return;
			menuPosted = true;
			Host.Post (BuildOptionsMenu);
		}

		// Picks an options item (Android.Resource.Id.Home is the Home button): the activity first, then its fragments.
		internal bool SelectOptionsItem (int itemId)
		{
			var item = itemId == Android.Resource.Id.Home ? new MenuItemImpl (0, itemId, 0, "Home") : OptionsMenu == null ? null : OptionsMenu.FindItem (itemId);
			if (item == null || !item.IsVisible || !item.IsEnabled)
				return false;
			var fragmentActivity = owner as SherlockFragmentActivity;
			if (fragmentActivity != null)
				return fragmentActivity.OnOptionsItemSelected (item) || fragmentActivity.SupportFragmentManager.DispatchOptionsItemSelected (item);
			var activity = owner as SherlockActivity;
			return activity != null && activity.OnOptionsItemSelected (item);
		}

		internal ActionMode StartActionMode (ActionMode.ICallback callback)
		{
			if (ActionMode != null)
				ActionMode.Finish ();
			var mode = new ActionMode (this, callback);
			if (!callback.OnCreateActionMode (mode, mode.Menu))
				return null;
			callback.OnPrepareActionMode (mode, mode.Menu);
			ActionMode = mode;
			return mode;
		}

		public interface IOnNavigationListener : IJavaObject
		{
			bool OnNavigationItemSelected (int itemPosition, long itemId);
		}

		public interface ITabListener : IJavaObject
		{
			void OnTabReselected (Tab tab, FragmentTransaction ft);
			void OnTabSelected (Tab tab, FragmentTransaction ft);
			void OnTabUnselected (Tab tab, FragmentTransaction ft);
		}

		public class Tab : Java.Lang.Object
		{
			public int Position { get; internal set; } = -1;
			public string Text { get; private set; }
			public ITabListener TabListener { get; private set; }

			public Tab SetText (string text)
			{
				Text = text;
				return this;
			}

			public Tab SetTabListener (ITabListener listener)
			{
				TabListener = listener;
				return this;
			}
		}

		public class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height, GravityFlags gravity) : base (width, height)
			{
				Gravity = gravity;
			}

			public GravityFlags Gravity { get; set; }
		}
	}

	public class SherlockActivity : Android.App.Activity
	{
		ActionBar actionBar;

		public virtual ActionBar SupportActionBar {
			get { return actionBar ?? (actionBar = new ActionBar (this)); }
		}

		public virtual bool OnCreateOptionsMenu (IMenu menu) { return true; }
		public virtual bool OnOptionsItemSelected (Com.Actionbarsherlock.View.IMenuItem item) { return false; }

		internal override void HostResumed ()
		{
			if (SupportActionBar.OptionsMenu == null)
				SupportActionBar.BuildOptionsMenu ();
		}
	}

	public class SherlockFragmentActivity : FragmentActivity
	{
		ActionBar actionBar;

		public SherlockFragmentActivity ()
		{
		}

		protected SherlockFragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual ActionBar SupportActionBar {
			get { return actionBar ?? (actionBar = new ActionBar (this)); }
		}

		public virtual bool OnCreateOptionsMenu (IMenu menu) { return true; }
		public virtual bool OnOptionsItemSelected (Com.Actionbarsherlock.View.IMenuItem item) { return false; }
		public virtual ActionMode StartActionMode (ActionMode.ICallback callback) { return SupportActionBar.StartActionMode (callback); }
		public override void SupportInvalidateOptionsMenu () { SupportActionBar.InvalidateOptionsMenu (); }

		public override void OnBackPressed ()
		{
			if (SupportActionBar.ActionMode != null)
				SupportActionBar.ActionMode.Finish ();
			else
				base.OnBackPressed ();
		}

		internal override void HostResumed ()
		{
			base.HostResumed ();
			if (SupportActionBar.OptionsMenu == null)
				SupportActionBar.BuildOptionsMenu ();
		}
	}

	/// <summary>
	/// Empty in this stub: it has no SherlockActivity property and no IllegalStateException on
	/// attach to an activity that is not a SherlockFragmentActivity, both of which
	/// ActionBarSherlock has.
	/// </summary>
	public class SherlockFragment : Fragment
	{
	}

	public class SherlockListFragment : ListFragment
	{
		public SherlockFragmentActivity SherlockActivity {
			// Gives null for any other activity, where ActionBarSherlock would already have
			// refused the attach.
			get { return Activity as SherlockFragmentActivity; }
		}

		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
		public virtual bool OnOptionsItemSelected (Com.Actionbarsherlock.View.IMenuItem item) { return false; }
	}
}

// Stand-in for Android.App.Activity, ListActivity, Application and Result: the activity surface the app overrides and calls; the
// system side (lifecycle, back stack) is Host.
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}

	public class Application : Context
	{

		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public static Context Context { get; internal set; }

		public virtual void OnCreate ()
		{
		}
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Context
	{
		public Activity ()
		{
		}

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		string title;
		FrameLayout contentRoot;
		IWindowManager windowManager;

		public Application Application { get; internal set; }
		public Intent Intent { get; set; }
		public bool IsFinishing { get; internal set; }
		public virtual LayoutInflater LayoutInflater { get { return LayoutInflater.From (this); } }
		public virtual IWindowManager WindowManager { get { return windowManager ?? (windowManager = new WindowManagerImpl ()); } }

		// The [Activity(Label)] (a @string/ reference resolved) until set.
		public string Title {
			get {
				if (title == null) {
					ActivityAttribute attr = Host.Attr (GetType ());
					title = attr == null || attr.Label == null ? "" : Resources.Resolve (attr.Label);
				}
				return title;
			}
			set { title = value; }
		}

		// The window: the content (Android.Resource.Id.Content) and, for a SlidingMenu activity, the behind view.
		internal FrameLayout ContentRoot {
			get { return contentRoot ?? (contentRoot = new FrameLayout (this) { Id = Android.Resource.Id.Content }); }
		}

		internal Com.Slidingmenu.Lib.JavaSlidingMenu SideMenu { get; set; }
		internal LifeState State { get; set; }
		internal Activity ResultTo { get; set; }
		internal int RequestCode { get; set; } = -1;
		internal Result ResultCode { get; private set; }
		internal Intent ResultData { get; private set; }

		// Hooks for FragmentActivity/Sherlock: called on the UI thread right after each step ran on the app's override.
		internal virtual void HostCreated () { }
		internal virtual void HostStarted () { }
		internal virtual void HostResumed () { }
		internal virtual void HostPaused () { }
		internal virtual void HostStopped () { }
		internal virtual void HostDestroyed () { }

		public View FindViewById (int id)
		{
			View view = ContentRoot.FindViewById (id);
			if (view == null && SideMenu != null && SideMenu.Menu != null)
				view = SideMenu.Menu.FindViewById (id);
			return view;
		}

		public T FindViewById<T> (int id) where T : View
		{
			return FindViewById (id) as T;
		}

		public virtual void SetContentView (int layoutResID)
		{
			ContentRoot.RemoveAllViews ();
			LayoutInflater.Inflate (layoutResID, ContentRoot, true);
		}

		public virtual void SetContentView (View view)
		{
			ContentRoot.RemoveAllViews ();
			ContentRoot.AddView (view);
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		public void RunOnUiThread (Action action)
		{
			Host.RunOnUi (action);
		}

		public virtual void Finish ()
		{
			IsFinishing = true;
			Host.Finish (this);
		}

		// Opens the search box; its query comes back as a SEARCH intent to the searchable activity.
		public virtual bool OnSearchRequested ()
		{
			Host.OpenSearch (this);
			return true;
		}

		public void SetResult (Result resultCode)
		{
			SetResult (resultCode, null);
		}

		public virtual void SetResult (Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			Host.StartActivity (intent, this, requestCode);
		}

		sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
		{
			public Display DefaultDisplay { get; } = new Display ();
		}

		/// <summary>
		/// The lifecycle methods here have empty bodies, and nothing checks that an override calls
		/// base. Android differs: it throws SuperNotCalledException when an override of onCreate,
		/// onStart or onDestroy skips the super call.
		/// </summary>
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "")]
		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		[Register ("onPostCreate", "(Landroid/os/Bundle;)V", "")]
		protected virtual void OnPostCreate (Bundle savedInstanceState)
		{
		}

		[Register ("onStart", "()V", "")]
		protected virtual void OnStart ()
		{
		}

		[Register ("onDestroy", "()V", "")]
		protected virtual void OnDestroy ()
		{
		}

		[Register ("onNewIntent", "(Landroid/content/Intent;)V", "")]
		protected virtual void OnNewIntent (Intent intent)
		{
		}

		[Register ("onActivityResult", "(IILandroid/content/Intent;)V", "")]
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
		}

		[Register ("onConfigurationChanged", "(Landroid/content/res/Configuration;)V", "")]
		public virtual void OnConfigurationChanged (Configuration newConfig)
		{
		}
	}

	public class ListActivity : Activity
	{
	}
}

// Stand-in for Android.Support.V4.App (Fragment, ListFragment, DialogFragment, FragmentActivity, FragmentManager, FragmentTransaction).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
	/// <summary>
	/// SupportInvalidateOptionsMenu has an empty body in this stub, so nothing is rebuilt, unlike
	/// the support library, which asks the activity to recreate its options menu.
	/// </summary>
	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager fragmentManager;

		public FragmentActivity ()
		{
		}

		protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual FragmentManager SupportFragmentManager {
			get { return fragmentManager ?? (fragmentManager = new FragmentManager (this)); }
		}

		public virtual void OnAttachFragment (Fragment fragment)
		{
		}

		public virtual void SupportInvalidateOptionsMenu ()
		{
		}

		// Back pops the fragment back stack first.
		public override void OnBackPressed ()
		{
			if (!SupportFragmentManager.PopBackStackImmediate ())
				base.OnBackPressed ();
		}

		// A fragment's request code carries (fragment index + 1) in its high 16 bits.
		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			var fragment = SupportFragmentManager.Requester (requestCode >> 16);
			if (fragment != null)
				fragment.OnActivityResult (requestCode & 0xffff, (int)resultCode, data);
			else
				base.OnActivityResult (requestCode, resultCode, data);
		}

		internal override void HostCreated () { SupportFragmentManager.DispatchState (Fragment.CreatedState); }
		internal override void HostStarted () { SupportFragmentManager.DispatchState (Fragment.StartedState); }
		internal override void HostResumed () { SupportFragmentManager.DispatchState (Fragment.ResumedState); }
		internal override void HostPaused () { SupportFragmentManager.DispatchState (Fragment.StartedState); }
		internal override void HostStopped () { SupportFragmentManager.DispatchState (Fragment.ActivityCreatedState); }
		internal override void HostDestroyed () { SupportFragmentManager.DispatchState (Fragment.InitialState); }
	}

	public class Fragment : Java.Lang.Object, Android.Views.View.IOnCreateContextMenuListener
	{
		internal const int InitialState = 0, CreatedState = 1, ActivityCreatedState = 2, StartedState = 3, ResumedState = 4;

		internal int State;
		internal int ContainerId;
		internal bool Created;

		public FragmentActivity Activity { get; internal set; }
		public FragmentManager FragmentManager { get; internal set; }
		public int Id { get; internal set; }
		public string Tag { get; internal set; }
		public bool HasOptionsMenu { get; private set; }
		public bool RetainInstance { get; set; }
		public Android.Views.View View { get; internal set; }

		public bool IsAdded {
			get { return FragmentManager != null && FragmentManager.Added.Contains (this); }
		}

		public Resources Resources {
			// This gives null when the fragment has no activity, unlike the support library, which
			// throws IllegalStateException for a fragment that is not attached.
			get { return Activity == null ? null : Activity.Resources; }
		}

		public virtual LayoutInflater GetLayoutInflater (Bundle savedInstanceState)
		{
			return Activity == null ? null : Activity.LayoutInflater;
		}

		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }
		public virtual void OnViewCreated (Android.Views.View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated (Bundle savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroy () { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
		public virtual void OnActivityResult (int requestCode, int resultCode, Intent data) { }
		public virtual void OnCreateContextMenu (IContextMenu menu, Android.Views.View v, IContextMenuContextMenuInfo menuInfo) { }
		public virtual bool OnContextItemSelected (Android.Views.IMenuItem item) { return false; }

		public virtual void RegisterForContextMenu (Android.Views.View view)
		{
			view.SetOnCreateContextMenuListener (this);
		}

		public void SetHasOptionsMenu (bool hasMenu)
		{
			if (HasOptionsMenu == hasMenu)
				return;
			HasOptionsMenu = hasMenu;
			if (IsAdded)
				Activity.SupportInvalidateOptionsMenu ();
		}

		public void StartActivity (Intent intent)
		{
			Activity.StartActivity (intent);
		}

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			// Request codes above 16 bits are silently masked here, where the support library
			// throws IllegalArgumentException for them; a code of 0x12345 reaches the fragment as
			// 0x2345.
			Activity.StartActivityForResult (intent, ((FragmentManager.RequesterIndex (this) + 1) << 16) + (requestCode & 0xffff));
		}

		// Called by the manager right after OnCreateView, before OnViewCreated.
		internal virtual void ViewMade (Android.Views.View view)
		{
		}

		internal virtual void ViewGone ()
		{
		}

		internal virtual void Started ()
		{
		}
	}

	public class ListFragment : Fragment
	{
		IListAdapter listAdapter;

		public IListAdapter ListAdapter {
			get { return listAdapter; }
			set {
				listAdapter = value;
				if (ListView != null)
					ListView.Adapter = value;
			}
		}

		public ListView ListView { get; internal set; }

		// Without an override, the view is a frame holding the @android:id/list ListView.
		public override Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var frame = new FrameLayout (Activity);
			frame.AddView (new ListView (Activity) { Id = Android.Resource.Id.List });
			return frame;
		}

		public virtual void OnListItemClick (ListView l, Android.Views.View v, int position, long id) { }

		internal override void ViewMade (Android.Views.View view)
		{
			ListView = view == null ? null : view.FindViewById<ListView> (Android.Resource.Id.List);
			if (ListView == null)
				return;
			ListView.ItemClick += (sender, e) => OnListItemClick ((ListView)e.Parent, e.View, e.Position, e.Id);
			if (listAdapter != null)
				ListView.Adapter = listAdapter;
		}

		internal override void ViewGone ()
		{
			ListView = null;
		}
	}

	public class DialogFragment : Fragment
	{
		public Android.App.Dialog Dialog { get; internal set; }

		/// <summary>
		/// The default returns null here, so the fragment shows no dialog, unlike the support
		/// library, whose default builds a plain Dialog on the activity with the fragment's theme.
		/// </summary>
		public virtual Android.App.Dialog OnCreateDialog (Bundle savedInstanceState) { return null; }

		public virtual void Show (FragmentManager manager, string tag)
		{
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public virtual void Dismiss ()
		{
			var dialog = Dialog;
			Dialog = null;
			if (dialog != null)
				dialog.Dismiss ();
			if (IsAdded)
				FragmentManager.BeginTransaction ().Remove (this).Commit ();
		}

		// A dialog closed by its own buttons or Back also removes its fragment.
		internal override void ViewMade (Android.Views.View view)
		{
			var dialog = OnCreateDialog (null);
			Dialog = dialog;
			if (dialog != null)
				dialog.DismissEvent += (sender, e) => {
					if (Dialog == dialog)
						Dismiss ();
				};
		}

		internal override void ViewGone ()
		{
			var dialog = Dialog;
			Dialog = null;
			if (dialog != null)
				dialog.Dismiss ();
		}

		internal override void Started ()
		{
			if (Dialog != null && !Dialog.IsShowing)
				Dialog.Show ();
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		readonly List<FragmentTransaction> pending = new List<FragmentTransaction> ();
		readonly List<FragmentTransaction> backStack = new List<FragmentTransaction> ();
		readonly List<Fragment> active = new List<Fragment> ();
		readonly List<Fragment> requesters = new List<Fragment> ();
		internal readonly List<Fragment> Added = new List<Fragment> ();
		int state;

		internal FragmentManager (FragmentActivity activity)
		{
			this.activity = activity;
		}


		public virtual FragmentTransaction BeginTransaction () { return new FragmentTransaction (this); }

		public virtual void PopBackStack ()
		{
			Host.Post (() => PopBackStackImmediate ());
		}

		public virtual bool PopBackStackImmediate ()
		{
			ExecutePendingTransactions ();
			if (backStack.Count == 0)
				return false;
			var transaction = backStack [backStack.Count - 1];
			backStack.RemoveAt (backStack.Count - 1);
			Undo (transaction);
			return true;
		}


		public virtual bool ExecutePendingTransactions ()
		{
			FragmentTransaction [] toRun;
			lock (pending) {
				toRun = pending.ToArray ();
				pending.Clear ();
			}
			foreach (var transaction in toRun)
				Run (transaction);
			return toRun.Length > 0;
		}

		internal int Commit (FragmentTransaction transaction)
		{
			lock (pending)
				pending.Add (transaction);
			Host.Post (() => ExecutePendingTransactions ());
			return transaction.InBackStack ? backStack.Count : -1;
		}

		internal int RequesterIndex (Fragment fragment)
		{
			if (!requesters.Contains (fragment))
				requesters.Add (fragment);
			return requesters.IndexOf (fragment);
		}

		internal Fragment Requester (int indexPlusOne)
		{
			return indexPlusOne > 0 && indexPlusOne <= requesters.Count ? requesters [indexPlusOne - 1] : null;
		}

		void Run (FragmentTransaction transaction)
		{
			bool menuChanged = false;
			foreach (var op in transaction.Ops) {
				switch (op.Command) {
				case FragmentTransaction.Cmd.Add:
					AddFragment (op.Fragment, op.ContainerId, op.Tag);
					break;
				case FragmentTransaction.Cmd.Replace:
					foreach (var old in Added.ToArray ()) {
						if (old != op.Fragment && old.ContainerId == op.ContainerId) {
							op.Removed.Add (old);
							RemoveFragment (old, transaction.InBackStack);
						}
					}
					AddFragment (op.Fragment, op.ContainerId, op.Tag);
					break;
				case FragmentTransaction.Cmd.Remove:
					RemoveFragment (op.Fragment, transaction.InBackStack);
					break;
				}
				menuChanged |= op.Fragment.HasOptionsMenu || op.Removed.Exists (f => f.HasOptionsMenu);
			}
			if (transaction.InBackStack)
				backStack.Add (transaction);
			if (menuChanged)
				activity.SupportInvalidateOptionsMenu ();
		}

		void Undo (FragmentTransaction transaction)
		{
			bool menuChanged = false;
			for (int i = transaction.Ops.Count - 1; i >= 0; i--) {
				var op = transaction.Ops [i];
				if (op.Command == FragmentTransaction.Cmd.Remove) {
					AddFragment (op.Fragment, op.Fragment.ContainerId, op.Fragment.Tag);
				} else {
					RemoveFragment (op.Fragment, false);
					foreach (var old in op.Removed)
						AddFragment (old, old.ContainerId, old.Tag);
				}
				menuChanged |= op.Fragment.HasOptionsMenu || op.Removed.Exists (f => f.HasOptionsMenu);
			}
			if (menuChanged)
				activity.SupportInvalidateOptionsMenu ();
		}

		void AddFragment (Fragment fragment, int containerId, string tag)
		{
			// Adding a fragment that is already added is silently skipped here, where the support
			// library throws IllegalStateException.
			if (Added.Contains (fragment))
				return;
			fragment.ContainerId = containerId;
			fragment.Id = containerId;
			if (tag != null)
				fragment.Tag = tag;
			Added.Add (fragment);
			if (!active.Contains (fragment))
				active.Add (fragment);
			MoveToState (fragment, state);
		}

		// Removed by a back-stack transaction, the fragment keeps its instance (state Created) to come back on Back.
		void RemoveFragment (Fragment fragment, bool inBackStack)
		{
			Added.Remove (fragment);
			MoveToState (fragment, inBackStack ? Math.Min (state, Fragment.CreatedState) : Fragment.InitialState);
			if (!inBackStack)
				active.Remove (fragment);
		}

		internal void DispatchState (int newState)
		{
			state = newState;
			if (newState >= Fragment.StartedState)
				ExecutePendingTransactions ();
			foreach (var fragment in active.ToArray ())
				MoveToState (fragment, Added.Contains (fragment) ? newState : Math.Min (newState, Fragment.CreatedState));
		}

		void MoveToState (Fragment f, int newState)
		{
			if (f.State < newState && f.State < Fragment.CreatedState) {
				f.Activity = activity;
				f.FragmentManager = this;
				if (!f.Created) {
					activity.OnAttachFragment (f);
					f.Created = true;
					// Every lifecycle callback here receives a null Bundle, even for a fragment
					// being restored, unlike the support library, which passes the saved state.
					f.OnCreate (null);
				}
				f.State = Fragment.CreatedState;
			}
			if (f.State < newState && f.State < Fragment.ActivityCreatedState) {
				var container = f.ContainerId == 0 ? null : activity.FindViewById<ViewGroup> (f.ContainerId);
				if (container == null && f.ContainerId != 0)
					throw new InvalidOperationException ("No view found for id 0x" + f.ContainerId.ToString ("x") + " for fragment " + f.GetType ().Name);
				f.View = f.OnCreateView (f.GetLayoutInflater (null), container, null);
				f.ViewMade (f.View);
				if (f.View != null) {
					if (container != null)
						container.AddView (f.View);
					f.OnViewCreated (f.View, null);
				}
				f.State = Fragment.ActivityCreatedState;
				f.OnActivityCreated (null);
			}
			if (f.State < newState && f.State < Fragment.StartedState) {
				f.State = Fragment.StartedState;
				f.OnStart ();
				f.Started ();
			}
			if (f.State < newState) {
				f.State = Fragment.ResumedState;
				f.OnResume ();
			}
			if (f.State > newState && f.State == Fragment.ResumedState) {
				f.State = Fragment.StartedState;
				f.OnPause ();
			}
			if (f.State > newState && f.State == Fragment.StartedState) {
				f.State = Fragment.ActivityCreatedState;
				f.OnStop ();
			}
			if (f.State > newState && f.State == Fragment.ActivityCreatedState) {
				f.State = Fragment.CreatedState;
				if (f.View != null && f.View.Parent != null)
					f.View.Parent.RemoveView (f.View);
				f.View = null;
				f.ViewGone ();
			}
			if (f.State > newState) {
				f.State = Fragment.InitialState;
				f.Created = false;
				f.OnDestroy ();
			}
		}

		internal void DispatchCreateOptionsMenu (Com.Actionbarsherlock.View.IMenu menu)
		{
			// Only SherlockListFragment instances get the menu calls here, unlike the support
			// library, which offers them to every added fragment that has an options menu.
			foreach (var fragment in Added.ToArray ()) {
				var listFragment = fragment as Com.Actionbarsherlock.App.SherlockListFragment;
				if (listFragment != null && fragment.HasOptionsMenu)
					listFragment.OnCreateOptionsMenu (menu, new Com.Actionbarsherlock.View.MenuInflater ());
			}
		}

		internal bool DispatchOptionsItemSelected (Com.Actionbarsherlock.View.IMenuItem item)
		{
			foreach (var fragment in Added.ToArray ()) {
				var listFragment = fragment as Com.Actionbarsherlock.App.SherlockListFragment;
				if (listFragment != null && fragment.HasOptionsMenu && listFragment.OnOptionsItemSelected (item))
					return true;
			}
			return false;
		}

		internal bool DispatchContextItemSelected (Android.Views.IMenuItem item)
		{
			foreach (var fragment in Added.ToArray ())
				if (fragment.OnContextItemSelected (item))
					return true;
			return false;
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		internal enum Cmd { Add, Replace, Remove }

		internal class Op
		{
			public Cmd Command;
			public int ContainerId;
			public Fragment Fragment;
			public string Tag;
			public readonly List<Fragment> Removed = new List<Fragment> ();
		}

		readonly FragmentManager manager;
		internal readonly List<Op> Ops = new List<Op> ();
		internal bool InBackStack;

		internal FragmentTransaction (FragmentManager manager)
		{
			this.manager = manager;
		}

		internal bool IsEmpty {
			get { return Ops.Count == 0; }
		}

		FragmentTransaction Do (Cmd command, int containerId, Fragment fragment, string tag)
		{
			Ops.Add (new Op { Command = command, ContainerId = containerId, Fragment = fragment, Tag = tag });
			return this;
		}

		public virtual FragmentTransaction Add (int containerViewId, Fragment fragment) { return Do (Cmd.Add, containerViewId, fragment, null); }
		public virtual FragmentTransaction Add (Fragment fragment, string tag) { return Do (Cmd.Add, 0, fragment, tag); }
		public virtual FragmentTransaction Replace (int containerViewId, Fragment fragment) { return Replace (containerViewId, fragment, null); }
		public virtual FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag) { return Do (Cmd.Replace, containerViewId, fragment, tag); }
		public virtual FragmentTransaction Remove (Fragment fragment) { return Do (Cmd.Remove, fragment.ContainerId, fragment, null); }
		/// <summary>
		/// The name is ignored here, so nothing can later pop back to a named entry as the support
		/// library allows.
		/// </summary>
		public virtual FragmentTransaction AddToBackStack (string name) { InBackStack = true; return this; }
		/// <summary>
		/// This is a no-op here, unlike the support library, which throws if AddToBackStack was
		/// already called and blocks later calls to it.
		/// </summary>
		public virtual FragmentTransaction DisallowAddToBackStack () { return this; }
		/// <summary>
		/// Committing the same transaction twice queues it twice here, unlike the support library,
		/// which throws IllegalStateException on the second commit.
		/// </summary>
		public virtual int Commit () { return manager.Commit (this); }
	}
}

// Stand-in for the phone's screen and fingers: starts the app, waits until it is idle, shows the screen as text and takes a person's actions.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Activity = Android.App.Activity;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Actionbarsherlock.App;
using Com.Actionbarsherlock.View;

namespace Android.StandIn
{
	public sealed class Device : IDisposable
	{
		static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds (100);
		static int httpInFlight;
		static IDisposable httpWatch;
		int toastsSeen, errorsSeen, externalSeen;

		Device ()
		{
		}

		/// <summary>How long an action or a wait may take before it fails.</summary>
		public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds (15);

		/// <summary>Starts the app as the launcher does ([Application], then the MainLauncher activity) and waits until it is idle.</summary>
		public static Device Start (Assembly app)
		{
			WatchHttp ();
			var device = new Device ();
			Host.Start (app);
			device.WaitIdle ();
			return device;
		}

		#region Waiting

		/// <summary>Idle: the UI queue is empty, no HTTP request of the app is out, no pool work is queued, and that held for a short quiet time.</summary>
		public void WaitIdle ()
		{
			var clock = Stopwatch.StartNew ();
			var quiet = Stopwatch.StartNew ();
			while (true) {
				if (!Host.IsIdle || Volatile.Read (ref httpInFlight) > 0 || ThreadPool.PendingWorkItemCount > 0)
					quiet.Restart ();
				else if (quiet.Elapsed >= Quiet)
					return;
				if (clock.Elapsed > Timeout)
					throw new TimeoutException ("The app did not become idle within " + Timeout + ".");
				Thread.Sleep (5);
			}
		}

		/// <summary>Waits until the screen text satisfies the condition and returns that screen.</summary>
		public string WaitFor (Func<string, bool> condition)
		{
			var clock = Stopwatch.StartNew ();
			while (true) {
				WaitIdle ();
				string screen = Screen ();
				if (condition (screen))
					return screen;
				if (clock.Elapsed > Timeout)
					throw new TimeoutException ("The screen did not show what was expected within " + Timeout + ":\n" + screen);
				Thread.Sleep (10);
			}
		}

		public string WaitFor (string text)
		{
			return WaitFor (s => s.Contains (text));
		}

		// Counts the app's HTTP requests in flight (HttpWebRequest and HttpClient both report to this listener).
		static void WatchHttp ()
		{
			if (httpWatch != null)
				return;
			httpWatch = DiagnosticListener.AllListeners.Subscribe (new Observer<DiagnosticListener> (listener => {
				if (listener.Name == "HttpHandlerDiagnosticListener")
					listener.Subscribe (new Observer<KeyValuePair<string, object>> (e => {
						if (e.Key == "System.Net.Http.Request")
							Interlocked.Increment (ref httpInFlight);
						else if (e.Key == "System.Net.Http.Response")
							Interlocked.Decrement (ref httpInFlight);
					}), (name, a, b) => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
			}));
		}

		sealed class Observer<T> : IObserver<T>
		{
			readonly Action<T> next;

			public Observer (Action<T> next)
			{
				this.next = next;
			}

			public void OnNext (T value)
			{
				next (value);
			}

			public void OnError (Exception error)
			{
			}

			public void OnCompleted ()
			{
			}
		}

		#endregion

		#region The screen

		/// <summary>The screen as text: activities, action bar, side menu, views, dialog, toasts and menus.</summary>
		public string Screen ()
		{
			var sb = new StringBuilder ();
			Host.Send (() => Describe (sb));
			return sb.ToString ();
		}

		void Describe (StringBuilder sb)
		{
			var top = Host.TopActivity;
			sb.Append ("activity: ").AppendLine (top == null ? "(none)" : top.GetType ().Name
				+ (Host.Activities.Count > 1 ? "   [stack: " + string.Join (" > ", Host.Activities.Select (a => a.GetType ().Name)) + "]" : ""));
			if (top != null) {
				DescribeActionBar (sb, top);
				var menu = top.SideMenu;
				if (menu != null) {
					sb.Append ("side menu: ").AppendLine (menu.IsMenuShowing ? "open" : "closed");
					if (menu.IsMenuShowing)
						Dump (sb, menu.Menu, 1);
				}
				sb.AppendLine ("content:");
				Dump (sb, top.ContentRoot, 1);
			}
			DescribeDialog (sb);
			var context = ContextMenu.Open;
			if (context != null)
				sb.Append ("context menu:").AppendLine (string.Concat (context.Items.Select (i => " [" + i.Title + "]")));
			var mode = top == null || SherlockHost.ActionBarOf (top) == null ? null : SherlockHost.ActionBarOf (top).ActionMode;
			if (mode != null)
				sb.Append ("action mode: ").Append (Quote (mode.Title)).AppendLine (Items (mode.Menu.Items));
			var toasts = Host.Toasts;
			for (int i = toastsSeen; i < toasts.Count; i++)
				sb.Append ("toast: ").AppendLine (toasts [i]);
			var external = Host.ExternalIntents;
			for (int i = externalSeen; i < external.Count; i++)
				sb.Append ("outside the app: ").AppendLine (DescribeIntent (external [i]));
			if (Host.PendingPick != null)
				sb.Append ("waiting for a picture from the ").Append (Host.PendingPick.Kind).AppendLine (" (pick <path>)");
			if (Host.SearchOpen)
				sb.AppendLine ("search box open");
			var errors = Host.Errors;
			for (int i = errorsSeen; i < errors.Count; i++)
				sb.Append ("CRASH: ").AppendLine (Crash (errors [i]));
		}

		static void DescribeActionBar (StringBuilder sb, Activity activity)
		{
			var bar = SherlockHost.ActionBarOf (activity);
			if (bar == null || !bar.IsShowing) {
				sb.AppendLine ("action bar: (none)");
				return;
			}
			sb.Append ("action bar: ").Append (Quote (bar.Title));
			if (!string.IsNullOrEmpty (bar.Subtitle))
				sb.Append (" / ").Append (Quote (bar.Subtitle));
			if (bar.OptionsMenu != null)
				sb.Append (Items (bar.OptionsMenu.Items));
			sb.AppendLine ();
			if (bar.NavigationMode == ActionBar.NavigationModeTabs)
				sb.Append ("  tabs:").AppendLine (string.Concat (bar.Tabs.Select (t => (t.Position == bar.SelectedNavigationIndex ? " *" : " ") + Quote (t.Text))));
			var list = bar.NavigationAdapter as IListAdapter;
			if (bar.NavigationMode == ActionBar.NavigationModeList && list != null) {
				sb.Append ("  list: selected ").Append (bar.SelectedNavigationIndex).Append (" of ").Append (list.Count).AppendLine ();
				// The drop-down's entries, as the spinner draws them.
				for (int i = 0; i < list.Count; i++)
					list.GetView (i, null, null).Dump (sb, 2, "[" + i + "] ");
			}
			if (bar.CustomView != null && bar.DisplayShowCustomEnabled)
				Dump (sb, bar.CustomView, 1);
		}

		static string Items (IEnumerable<MenuItemImpl> items)
		{
			return string.Concat (items.Where (i => i.IsVisible).Select (i => " [" + i.Title + (i.IsEnabled ? "" : " (disabled)") + "]"));
		}

		void DescribeDialog (StringBuilder sb)
		{
			var dialog = Host.ShowingDialog;
			if (dialog == null)
				return;
			var alert = dialog as AlertDialog;
			if (alert == null) {
				sb.Append ("dialog: ").AppendLine (dialog.GetType ().Name);
				return;
			}
			sb.Append (dialog is ProgressDialog ? "progress: " : "dialog: ").Append (Quote (alert.Title));
			if (alert.Message != null)
				sb.Append (" — ").Append (Quote (alert.Message));
			foreach (var text in new [] { alert.PositiveText, alert.NegativeText, alert.NeutralText })
				if (text != null)
					sb.Append (" [").Append (text).Append (']');
			sb.AppendLine ();
			if (alert.View != null)
				Dump (sb, alert.View, 1);
		}

		static void Dump (StringBuilder sb, View view, int depth)
		{
			if (view != null)
				view.Dump (sb, depth, null);
		}

		// The exception and where it was thrown; the whole trace is on standard error.
		static string Crash (Exception e)
		{
			string trace = e.StackTrace ?? "";
			int end = trace.IndexOf ('\n');
			return e.GetType ().Name + ": " + e.Message + " " + (end < 0 ? trace : trace.Substring (0, end)).Trim ();
		}

		static string DescribeIntent (Intent intent)
		{
			var sb = new StringBuilder (intent.Action ?? (intent.Component == null ? "(no action)" : intent.Component.Name));
			if (intent.Type != null)
				sb.Append (" type=").Append (intent.Type);
			if (intent.Data != null)
				sb.Append (" data=").Append (intent.Data);
			foreach (var extra in intent.Extras) {
				var value = extra.Value as Intent != null ? "{" + DescribeIntent ((Intent) extra.Value) + "}"
					: extra.Value is string[] ? string.Join (",", (string[]) extra.Value) : Convert.ToString (extra.Value);
				sb.Append (' ').Append (extra.Key).Append ('=').Append (Quote (value));
			}
			return sb.ToString ();
		}

		static string Quote (string s)
		{
			return s == null ? "" : "\"" + s.Replace ("\n", "\\n") + "\"";
		}

		#endregion

		#region Actions

		/// <summary>Runs one command line (see the README) and returns the screen once the app is idle.</summary>
		public string Run (string line)
		{
			line = line.Trim ();
			int space = line.IndexOf (' ');
			string command = space < 0 ? line : line.Substring (0, space);
			string rest = space < 0 ? "" : line.Substring (space + 1).Trim ();
			switch (command) {
			case "screen": break;
			case "wait": WaitIdle (); break;
			case "tap": Tap (rest); break;
			case "type":
				int split = rest.IndexOf (' ');
				if (split < 0)
					throw new ArgumentException ("type <id> <text>");
				Type (rest.Substring (0, split), rest.Substring (split + 1));
				break;
			case "ime": Ime (rest); break;
			case "row": Row (int.Parse (rest)); break;
			case "longrow": LongRow (int.Parse (rest)); break;
			case "menu": Menu (rest); break;
			case "context": Context (rest); break;
			case "dialog": Dialog (rest); break;
			case "back": Back (); break;
			case "home": Home (); break;
			case "sidemenu": SideMenu (); break;
			case "search": Search (rest); break;
			case "pick": Pick (rest); break;
			case "nav": Navigate (int.Parse (rest)); break;
			case "scroll": Scroll (rest); break;
			default: throw new ArgumentException ("unknown command: " + command);
			}
			WaitIdle ();
			return Screen ();
		}

		/// <summary>Taps the view with this id name, else the shown view with this text (a row of a list is tapped as a row), else the action bar tab with this text.</summary>
		public void Tap (string idOrText)
		{
			Act (() => {
				var bar = SherlockHost.ActionBarOf (Host.TopActivity);
				var tab = bar == null || bar.NavigationMode != ActionBar.NavigationModeTabs ? null : bar.Tabs.FirstOrDefault (t => t.Text == idOrText);
				if (tab != null && TryFind (idOrText) == null) {
					bar.SelectTab (tab);
					return;
				}
				var view = Find (idOrText);
				var list = ListOf (view);
				if (list != null && !view.Clickable)
					list.PerformItemClick (list.GetPositionForView (view));
				else if (!view.PerformClick () && !(view is CompoundButton))
					throw new InvalidOperationException ("Nothing happens on a tap of " + idOrText + ".");
			});
		}

		/// <summary>Types text into the field with this id name (or hint), replacing what it held.</summary>
		public void Type (string id, string text)
		{
			Act (() => {
				var field = Find (id) as EditText;
				if (field == null)
					throw new InvalidOperationException (id + " is no text field.");
				field.Text = text;
			});
		}

		/// <summary>Presses the keyboard's action key (Enter / Done / Go) in the field.</summary>
		public void Ime (string id)
		{
			Act (() => {
				var field = Find (id) as TextView;
				if (field == null)
					throw new InvalidOperationException (id + " is no text field.");
				field.OnEditorAction (ImeAction.Done);
			});
		}

		public void Row (int position)
		{
			Act (() => ShownList ().PerformItemClick (position));
		}

		public void LongRow (int position)
		{
			Act (() => ShownList ().PerformItemLongClick (position));
		}

		/// <summary>Scrolls the shown list: "end", "top", or a number of rows (negative: up).</summary>
		public void Scroll (string how)
		{
			Act (() => {
				var list = ShownList ();
				if (how == "end")
					list.ScrollToEnd ();
				else if (how == "top")
					list.ScrollTo (0);
				else
					list.ScrollBy (int.Parse (how));
			});
		}

		/// <summary>Picks the options-menu item (action bar or menu key) with this title, or the action mode's item while one is shown.</summary>
		public void Menu (string title)
		{
			Act (() => {
				var bar = SherlockHost.ActionBarOf (Host.TopActivity);
				var mode = bar == null ? null : bar.ActionMode;
				var item = (mode != null ? mode.Menu.Items : bar != null && bar.OptionsMenu != null ? bar.OptionsMenu.Items : Enumerable.Empty<MenuItemImpl> ())
					.FirstOrDefault (i => i.IsVisible && i.Title == title);
				if (item == null)
					throw new InvalidOperationException ("No menu item \"" + title + "\" is shown.");
				if (mode != null)
					mode.PickItem (item.ItemId);
				else
					bar.SelectOptionsItem (item.ItemId);
			});
		}

		/// <summary>Picks the item of the open context menu with this title.</summary>
		public void Context (string title)
		{
			Act (() => {
				var menu = ContextMenu.Open;
				int index = menu == null ? -1 : menu.Items.FindIndex (i => i.Title == title);
				if (index < 0)
					throw new InvalidOperationException ("No context menu item \"" + title + "\" is shown.");
				menu.Pick (index);
			}, false);
		}

		/// <summary>Picks entry n of the action bar's drop-down (list navigation).</summary>
		public void Navigate (int position)
		{
			Act (() => {
				var bar = SherlockHost.ActionBarOf (Host.TopActivity);
				if (bar == null || bar.NavigationMode != ActionBar.NavigationModeList)
					throw new InvalidOperationException ("The action bar has no drop-down.");
				bar.SetSelectedNavigationItem (position);
			});
		}

		/// <summary>Presses the dialog's button with this text.</summary>
		public void Dialog (string buttonOrItem)
		{
			Act (() => {
				var dialog = Host.ShowingDialog as AlertDialog;
				if (dialog == null)
					throw new InvalidOperationException ("No dialog is showing.");
				if (!dialog.Press (buttonOrItem))
					throw new InvalidOperationException ("The dialog has no button \"" + buttonOrItem + "\".");
			});
		}

		public void Back ()
		{
			Act (Host.Back, false);
		}

		/// <summary>The action bar's home button.</summary>
		public void Home ()
		{
			Act (() => {
				var bar = SherlockHost.ActionBarOf (Host.TopActivity);
				if (bar == null)
					throw new InvalidOperationException ("This screen has no action bar.");
				bar.SelectOptionsItem (Android.Resource.Id.Home);
			});
		}

		/// <summary>Swipes the side menu open.</summary>
		public void SideMenu ()
		{
			Act (() => {
				var menu = Host.TopActivity.SideMenu;
				if (menu == null || !menu.SlidingEnabled)
					throw new InvalidOperationException ("This screen has no side menu.");
				menu.ShowMenu ();
			});
		}

		/// <summary>Opens the search box (OnSearchRequested) and submits the query.</summary>
		public void Search (string query)
		{
			Act (() => Host.TopActivity.OnSearchRequested ());
			WaitIdle ();
			Act (() => Host.SubmitSearch (query));
		}

		/// <summary>Answers the pending camera or gallery request with this file.</summary>
		public void Pick (string path)
		{
			Act (() => Host.AnswerPick (path));
		}

		// A touch anywhere but on the open context menu closes it, as a touch outside it does.
		void Act (Action action)
		{
			Act (action, true);
		}

		void Act (Action action, bool closesContextMenu)
		{
			WaitIdle ();
			toastsSeen = Host.Toasts.Count;
			errorsSeen = Host.Errors.Count;
			externalSeen = Host.ExternalIntents.Count;
			Host.Send (() => {
				if (closesContextMenu && ContextMenu.Open != null)
					ContextMenu.Open.Close ();
				action ();
			});
		}

		#endregion

		#region Finding views

		// Where a person can tap: the dialog's view, then the window of the top activity, then the action bar's custom view.
		IEnumerable<View> Roots ()
		{
			var alert = Host.ShowingDialog as AlertDialog;
			if (alert != null && alert.View != null)
				yield return alert.View;
			var top = Host.TopActivity;
			if (top == null)
				yield break;
			if (top.SideMenu != null && top.SideMenu.IsMenuShowing)
				yield return top.SideMenu.Menu;
			yield return top.ContentRoot;
			var bar = SherlockHost.ActionBarOf (top);
			if (bar != null && bar.IsShowing && bar.CustomView != null && bar.DisplayShowCustomEnabled)
				yield return bar.CustomView;
		}

		View Find (string idOrText)
		{
			var view = TryFind (idOrText);
			if (view == null)
				throw new InvalidOperationException ("No shown view has the id or text \"" + idOrText + "\".");
			return view;
		}

		// By id name first, else by text, else by hint, else (a thumbnail) by the image it shows, as the screen prints it.
		View TryFind (string idOrText)
		{
			int id = ResourceTable.GetId ("id", idOrText);
			var shown = Roots ().Where (r => r != null).SelectMany (Shown).ToList ();
			return shown.FirstOrDefault (v => id != 0 && v.Id == id)
				?? shown.FirstOrDefault (v => v is TextView && ((TextView) v).Text == idOrText)
				?? shown.FirstOrDefault (v => v is TextView && ((TextView) v).Hint == idOrText)
				?? shown.FirstOrDefault (v => v is ImageView && v.Dump ().TrimEnd ().EndsWith (" image=" + idOrText));
		}

		// The visible views under root, depth first.
		static IEnumerable<View> Shown (View root)
		{
			if (root.Visibility != ViewStates.Visible)
				yield break;
			yield return root;
			var group = root as ViewGroup;
			if (group == null)
				yield break;
			for (int i = 0; i < group.ChildCount; i++)
				foreach (var v in Shown (group.GetChildAt (i)))
					yield return v;
		}

		static AbsListView ListOf (View view)
		{
			for (var p = view.Parent; p != null; p = p.Parent)
				if (p is AbsListView)
					return (AbsListView) p;
			return null;
		}

		// The list a person sees: the first shown list of the dialog, the open side menu or the screen.
		AbsListView ShownList ()
		{
			var list = Roots ().Where (r => r != null).SelectMany (Shown).OfType<AbsListView> ().FirstOrDefault ();
			if (list == null)
				throw new InvalidOperationException ("No list is shown.");
			return list;
		}

		#endregion

		/// <summary>Leaves the app as a person does: Back until no screen is left, so nothing stays waiting for this run.</summary>
		public void Dispose ()
		{
			for (int i = 0; i < 10 && Host.TopActivity != null; i++) {
				try {
					Back ();
					WaitIdle ();
				} catch (Exception) {
					return;
				}
			}
		}
	}
}

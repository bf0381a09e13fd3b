// Stand-in for the Android system around the app: the UI (looper) thread, the activity manager with its back stack and lifecycle,
// and what the device sees and answers (dialogs, toasts, intents for other apps, camera/gallery picks, the search box).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public static class Host
	{
		static readonly object sync = new object ();
		static readonly Queue<Action> queue = new Queue<Action> ();
		static readonly List<Activity> stack = new List<Activity> ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();
		static readonly List<string> toasts = new List<string> ();
		static readonly List<Exception> errors = new List<Exception> ();
		static readonly List<Intent> external = new List<Intent> ();
		static readonly Dictionary<string, MethodInfo> slots = new Dictionary<string, MethodInfo> ();
		static Thread uiThread;
		static bool running;
		static Application application;
		static Activity searchFrom;
		static string manifestPath;

		internal static readonly AppTaskScheduler Scheduler = new AppTaskScheduler ();

		public static Assembly AppAssembly { get; private set; }

		public static string ResourcesDir {
			get { return ResourceTable.ResourcesDir; }
			set { ResourceTable.ResourcesDir = value; }
		}

		public static string ManifestPath {
			get { return manifestPath ?? System.IO.Path.Combine (System.IO.Path.GetDirectoryName (ResourcesDir.TrimEnd ('/', '\\')), "Properties", "AndroidManifest.xml"); }
			set { manifestPath = value; }
		}

		public static bool IsUiThread {
			get { return Thread.CurrentThread == uiThread; }
		}

		public static bool IsIdle {
			get {
				lock (sync)
					if (queue.Count > 0 || running)
						return false;
				return Scheduler.IsQuiet ();
			}
		}

		public static IList<Exception> Errors { get { lock (sync) return errors.ToList (); } }
		public static IList<string> Toasts { get { lock (sync) return toasts.ToList (); } }
		public static IList<Intent> ExternalIntents { get { lock (sync) return external.ToList (); } }
		public static IList<Activity> Activities { get { lock (sync) return stack.ToList (); } }
		public static Dialog ShowingDialog { get { lock (sync) return dialogs.LastOrDefault (); } }
		public static Activity TopActivity { get { lock (sync) return stack.LastOrDefault (); } }
		public static PickRequest PendingPick { get; private set; }
		public static bool SearchOpen { get; private set; }

		// The UI thread: runs posted work one item at a time; a throwing item is an app crash, kept in Errors.
		static void Loop ()
		{
			while (true) {
				Action item;
				lock (sync) {
					while (queue.Count == 0)
						Monitor.Wait (sync);
					item = queue.Dequeue ();
					running = true;
				}
				// Run as a task of the app scheduler, so that tasks the app starts from here are tracked too.
				var task = new Task (item);
				task.RunSynchronously (Scheduler);
				// The fault is only recorded and the loop goes on with later items, whereas on
				// Android an uncaught exception on the main thread ends the app's process.
				if (task.IsFaulted)
					ReportError (task.Exception.InnerException);
				lock (sync)
					running = false;
			}
		}

		static void ReportError (Exception e)
		{
			lock (sync)
				errors.Add (e);
			Console.Error.WriteLine ("[host] app crashed on the UI thread: " + e);
		}

		public static void Post (Action action)
		{
			lock (sync) {
				if (uiThread == null) {
					uiThread = new Thread (Loop) { IsBackground = true, Name = "main" };
					uiThread.Start ();
				}
				queue.Enqueue (action);
				Monitor.PulseAll (sync);
			}
		}

		public static void Send (Action action)
		{
			Send<object> (() => { action (); return null; });
		}

		public static T Send<T> (Func<T> func)
		{
			if (IsUiThread)
				return func ();
			T result = default (T);
			Exception error = null;
			using (var done = new ManualResetEventSlim ()) {
				Post (() => {
					try {
						result = func ();
					} catch (Exception e) {
						error = e;
					} finally {
						done.Set ();
					}
				});
				done.Wait ();
			}
			if (error != null)
				ExceptionDispatchInfo.Capture (error).Throw ();
			return result;
		}

		internal static void RunOnUi (Action action)
		{
			if (IsUiThread)
				action ();
			else
				Post (action);
		}

		public static void Reset ()
		{
			Send (() => {
				foreach (Activity a in Activities.AsEnumerable ().Reverse ())
					try {
						a.IsFinishing = true;
						Pause (a);
						Stop (a);
						a.State = LifeState.Destroyed;
						CallJava (a, "onDestroy", "()V");
						a.HostDestroyed ();
					} catch (Exception) {
					}
				lock (sync) {
					stack.Clear ();
					dialogs.Clear ();
					toasts.Clear ();
					errors.Clear ();
					external.Clear ();
				}
				PendingPick = null;
				SearchOpen = false;
				searchFrom = null;
			});
		}

		// Creates the [Application], then starts the [Activity(MainLauncher = true)], as Android does from the manifest; a crash there is in Errors.
		public static void Start (Assembly app)
		{
			Reset ();
			// The device's own storage: on .NET the app's Personal folder is $HOME/Documents.
			System.IO.Directory.CreateDirectory (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.DoNotVerify));
			AppAssembly = app;
			ResourceTable.AppAssembly = app;
			Post (() => {
				Type type = app.GetTypes ().FirstOrDefault (t => t.IsDefined (typeof (ApplicationAttribute), false)) ?? typeof (Application);
				ConstructorInfo ctor = type.GetConstructor (Type.EmptyTypes);
				application = (Application) (ctor != null ? ctor.Invoke (null)
					: Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null));
				Application.Context = application;
				application.OnCreate ();
				Type main = app.GetTypes ().First (t => Attr (t) != null && Attr (t).MainLauncher);
				Launch (new Intent (application, main), null, -1);
			});
			Send (() => { });
		}

		internal static ActivityAttribute Attr (Type type)
		{
			return (ActivityAttribute) type.GetCustomAttribute (typeof (ActivityAttribute), false);
		}

		static string MetaData (Type type, string name)
		{
			var meta = type.GetCustomAttributes<MetaDataAttribute> (false).FirstOrDefault (m => m.Name == name);
			return meta == null ? null : meta.Value ?? meta.Resource;
		}

		static bool Filters (Type type, string action)
		{
			return type.GetCustomAttributes<IntentFilterAttribute> (false).Any (f => f.Actions.Contains (action));
		}

		static IEnumerable<Type> ActivityTypes {
			get { return AppAssembly.GetTypes ().Where (t => typeof (Activity).IsAssignableFrom (t) && !t.IsAbstract); }
		}

		// The searchable activity for a search started from an activity: itself when it is one, else its (or the application's)
		// android.app.default_searchable, else the one filtering SEARCH.
		static Type Searchable (Type from)
		{
			if (from != null && Filters (from, Intent.ActionSearch) && MetaData (from, "android.app.searchable") != null)
				return from;
			string name = (from == null ? null : MetaData (from, "android.app.default_searchable")) ?? MetaData (application.GetType (), "android.app.default_searchable");
			return ActivityTypes.FirstOrDefault (t => name != null && (string.Equals (name, Attr (t)?.Name, StringComparison.OrdinalIgnoreCase) || string.Equals (name, t.FullName, StringComparison.OrdinalIgnoreCase)))
				?? ActivityTypes.FirstOrDefault (t => Filters (t, Intent.ActionSearch));
		}

		internal static void OpenSearch (Activity from)
		{
			searchFrom = from;
			SearchOpen = true;
		}

		// The search box's submit: the query goes as a SEARCH intent with extra "query" to the searchable activity.
		public static void SubmitSearch (string query)
		{
			Post (() => {
				Activity from = searchFrom ?? TopActivity;
				SearchOpen = false;
				searchFrom = null;
				var intent = new Intent (Intent.ActionSearch);
				intent.PutExtra ("query", query);
				intent.Component = Searchable (from == null ? null : from.GetType ());
				Launch (intent, from, -1);
			});
		}

		internal static void StartActivity (Intent intent, Context from, int requestCode)
		{
			Post (() => Launch (intent, from as Activity, requestCode));
		}

		// Calls the most-derived declaration of a Java method (by its [Register] name and signature), as Java's call would land.
		internal static void CallJava (Java.Lang.Object target, string name, string signature, params object[] args)
		{
			string key = target.GetType ().AssemblyQualifiedName + "|" + name + signature;
			MethodInfo slot;
			lock (slots) {
				if (!slots.TryGetValue (key, out slot)) {
					for (Type t = target.GetType (); t != null && slot == null; t = t.BaseType)
						slot = t.GetMethods (BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
							.FirstOrDefault (m => {
								var r = (RegisterAttribute) Attribute.GetCustomAttribute (m, typeof (RegisterAttribute), true);
								return r != null && r.Name == name && r.Signature == signature;
							});
					slots [key] = slot;
				}
			}
			try {
				slot.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static void Launch (Intent intent, Activity from, int requestCode)
		{
			Type type = intent.Component;
			if (type == null && intent.Action == Intent.ActionSearch)
				type = Searchable (null);
			// Only SEARCH is matched against this app's activities; any other intent without a
			// component is treated as leaving the app, even if one of its own activities filters
			// that action, while Android resolves implicit intents against all installed apps,
			// this one included.
			if (type == null) {
				External (intent, from, requestCode);
				return;
			}
			ActivityAttribute attr = Attr (type);
			bool singleTop = (attr != null && attr.LaunchMode == LaunchMode.SingleTop) || (intent.Flags & ActivityFlags.SingleTop) != 0;
			Activity top = TopActivity;
			Activity existing = Activities.LastOrDefault (a => a.GetType () == type && !a.IsFinishing);
			if (existing != null && (intent.Flags & ActivityFlags.ClearTop) != 0) {
				foreach (Activity above in Activities.SkipWhile (a => a != existing).Skip (1).Reverse ())
					Remove (above, false);
				if (singleTop) {
					NewIntent (existing, intent);
					return;
				}
				Remove (existing, false);
			} else if (existing != null && (intent.Flags & ActivityFlags.ReorderToFront) != 0) {
				if (existing != top) {
					Pause (top);
					lock (sync) {
						stack.Remove (existing);
						stack.Add (existing);
					}
				}
				NewIntent (existing, intent);
				Stop (top);
				return;
			} else if (singleTop && top != null && top.GetType () == type && !top.IsFinishing) {
				NewIntent (top, intent);
				return;
			}
			Create (type, intent, from, requestCode);
		}

		static void External (Intent intent, Activity from, int requestCode)
		{
			Intent target = intent.Action == "android.intent.action.CHOOSER" ? (intent.Extras ["android.intent.extra.INTENT"] as Intent ?? intent) : intent;
			string kind = target.Action == Android.Provider.MediaStore.ActionImageCapture ? "camera" : target.Action == Intent.ActionGetContent ? "gallery" : null;
			if (kind != null && requestCode >= 0 && from != null)
				PendingPick = new PickRequest { Activity = from, Intent = target, RequestCode = requestCode, Kind = kind };
			else
				lock (sync)
					external.Add (intent);
		}

		static void Create (Type type, Intent intent, Activity from, int requestCode)
		{
			var a = (Activity) Activator.CreateInstance (type);
			a.Intent = intent;
			a.Application = application;
			a.ResultTo = requestCode >= 0 ? from : null;
			a.RequestCode = requestCode;
			Activity previous = TopActivity;
			Pause (previous);
			lock (sync)
				stack.Add (a);
			CallJava (a, "onCreate", "(Landroid/os/Bundle;)V", (Bundle) null);
			a.HostCreated ();
			a.State = LifeState.Created;
			if (!a.IsFinishing) {
				Start (a);
				if (!a.IsFinishing) {
					CallJava (a, "onPostCreate", "(Landroid/os/Bundle;)V", (Bundle) null);
					Resume (a);
				}
			}
			if (previous != null && previous != TopActivity)
				Stop (previous);
		}

		static void Start (Activity a)
		{
			CallJava (a, "onStart", "()V");
			a.HostStarted ();
			a.State = LifeState.Started;
		}

		static void Resume (Activity a)
		{
			a.HostResumed ();
			a.State = LifeState.Resumed;
		}

		static void Pause (Activity a)
		{
			if (a != null && a.State == LifeState.Resumed) {
				a.HostPaused ();
				a.State = LifeState.Paused;
			}
		}

		static void Stop (Activity a)
		{
			if (a != null && (a.State == LifeState.Paused || a.State == LifeState.Started)) {
				a.HostStopped ();
				a.State = LifeState.Stopped;
			}
		}

		// Back on top: restarted when it was stopped, then resumed.
		static void Restart (Activity a)
		{
			if (a.State == LifeState.Stopped)
				Start (a);
			if (a.State != LifeState.Resumed)
				Resume (a);
		}

		static void NewIntent (Activity a, Intent intent)
		{
			Pause (a);
			CallJava (a, "onNewIntent", "(Landroid/content/Intent;)V", intent);
			Restart (a);
		}

		internal static void Finish (Activity a)
		{
			Post (() => Remove (a, true));
		}

		// Takes an activity off the stack: paused, the caller gets its result, the one below comes back, then stopped and destroyed.
		static void Remove (Activity a, bool deliverResult)
		{
			bool wasTop;
			lock (sync) {
				if (!stack.Contains (a))
					return;
				wasTop = stack.LastOrDefault () == a;
			}
			a.IsFinishing = true;
			Pause (a);
			lock (sync) {
				stack.Remove (a);
				dialogs.RemoveAll (d => d.Owner == a);
			}
			if (PendingPick != null && PendingPick.Activity == a)
				PendingPick = null;
			if (deliverResult && a.ResultTo != null && Activities.Contains (a.ResultTo))
				CallJava (a.ResultTo, "onActivityResult", "(IILandroid/content/Intent;)V", a.RequestCode, a.ResultCode, a.ResultData);
			Activity top = TopActivity;
			if (wasTop && top != null)
				Restart (top);
			Stop (a);
			if (a.State != LifeState.Destroyed) {
				a.State = LifeState.Destroyed;
				CallJava (a, "onDestroy", "()V");
				a.HostDestroyed ();
			}
		}

		// Back: a showing dialog is cancelled (when cancelable), else an open context menu, the search box or the side menu closes,
		// else the top activity handles it.
		public static void Back ()
		{
			Post (() => {
				Dialog dialog = ShowingDialog;
				if (dialog != null) {
					if (dialog.Cancelable)
						dialog.Dismiss ();
					return;
				}
				if (ContextMenu.Open != null) {
					ContextMenu.Open.Close ();
					return;
				}
				if (SearchOpen) {
					SearchOpen = false;
					searchFrom = null;
					return;
				}
				Activity top = TopActivity;
				// The SlidingMenu library's activity closes a showing menu on the Back key.
				if (top != null && top.SideMenu != null && (top.SideMenu.IsMenuShowing || top.SideMenu.IsSecondaryMenuShowing))
					top.SideMenu.ShowContent ();
				else if (top != null)
					top.OnBackPressed ();
			});
		}

		// A dialog of a destroyed activity has no window to show in.
		internal static void ShowDialog (Dialog dialog, bool showing)
		{
			var owner = dialog.Owner as Activity;
			// Here the dialog is just left off the list; on Android, showing a dialog over a
			// destroyed activity's window throws WindowManager.BadTokenException.
			if (showing && owner != null && owner.State == LifeState.Destroyed)
				return;
			lock (sync) {
				dialogs.Remove (dialog);
				if (showing)
					dialogs.Add (dialog);
			}
		}

		/// <summary>
		/// Toast text is kept until Reset, with no duration; on Android a toast disappears after
		/// its short or long display time.
		/// </summary>
		public static void ShowToast (string text)
		{
			lock (sync)
				toasts.Add (text);
		}

		// The device's answer to a camera or gallery pick: the picture is the given file.
		public static void AnswerPick (string filePath)
		{
			Post (() => {
				PickRequest pick = PendingPick;
				PendingPick = null;
				Intent data = null;
				if (pick.Kind == "camera") {
					var output = pick.Intent.Extras.ContainsKey (Android.Provider.MediaStore.ExtraOutput) ? (Android.Net.Uri) pick.Intent.Extras [Android.Provider.MediaStore.ExtraOutput] : null;
					if (output != null)
						System.IO.File.Copy (filePath, output.Path, true);
				} else {
					data = new Intent ();
					data.Data = ContentResolver.AddMedia (filePath);
				}
				CallJava (pick.Activity, "onActivityResult", "(IILandroid/content/Intent;)V", pick.RequestCode, Result.Ok, data);
			});
		}


		public sealed class PickRequest
		{
			public Activity Activity { get; internal set; }
			public Intent Intent { get; internal set; }
			public int RequestCode { get; internal set; }
			public string Kind { get; internal set; }
		}
	}

	internal enum LifeState
	{
		Initialized,
		Created,
		Started,
		Resumed,
		Paused,
		Stopped,
		Destroyed,
	}

	// Runs the app's tasks on the thread pool and knows which are still running; a task parked in a wait for 250 ms counts as idle
	// (e.g. a service call waiting for the login screen).
	internal sealed class AppTaskScheduler : TaskScheduler
	{
		sealed class Work
		{
			public Thread Thread;
			public DateTime? BlockedSince;
		}

		readonly Dictionary<Task, Work> working = new Dictionary<Task, Work> ();

		protected override void QueueTask (Task task)
		{
			lock (working)
				working [task] = new Work ();
			ThreadPool.UnsafeQueueUserWorkItem (_ => {
				lock (working)
					working [task].Thread = Thread.CurrentThread;
				try {
					TryExecuteTask (task);
				} finally {
					lock (working)
						working.Remove (task);
				}
			}, null);
		}

		protected override bool TryExecuteTaskInline (Task task, bool taskWasPreviouslyQueued)
		{
			return Host.IsUiThread && !taskWasPreviouslyQueued && TryExecuteTask (task);
		}

		protected override IEnumerable<Task> GetScheduledTasks ()
		{
			lock (working)
				return working.Keys.ToList ();
		}

		public bool IsQuiet ()
		{
			lock (working) {
				DateTime now = DateTime.UtcNow;
				bool quiet = true;
				foreach (Work w in working.Values) {
					if (w.Thread == null || (w.Thread.ThreadState & ThreadState.WaitSleepJoin) == 0) {
						w.BlockedSince = null;
						quiet = false;
					} else if (w.BlockedSince == null) {
						w.BlockedSince = now;
						quiet = false;
					} else if (now - w.BlockedSince.Value < TimeSpan.FromMilliseconds (250)) {
						quiet = false;
					}
				}
				return quiet;
			}
		}
	}
}

// Stand-in for Android.Content (Context, Intent, ContentResolver, ActivityFlags, DialogClickEventArgs): the app's door to the system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Database;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string LayoutInflaterService = "layout_inflater";

		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal int Theme { get; private set; }

		public virtual ContentResolver ContentResolver { get { return ContentResolver.Instance; } }
		public virtual Android.Content.PM.PackageManager PackageManager { get { return Android.Content.PM.PackageManager.Instance; } }
		public virtual string PackageName { get { return Android.Content.PM.PackageManager.Instance.Manifest.Root.Attribute ("package").Value; } }
		public virtual Resources Resources { get { return Resources.App; } }

		public string GetString (int resId)
		{
			return Resources.GetString (resId);
		}

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			// Only the layout inflater is served and any other name gives null here, while Android
			// returns a system service for each known name, such as the window or connectivity
			// manager.
			return name == LayoutInflaterService ? Android.Views.LayoutInflater.From (this) : null;
		}

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			// The mode is ignored and each call makes a new object that reads the file anew;
			// Android keeps one cached instance per name, stored in the app's own data folder.
			return new SharedPreferences (name);
		}

		public virtual void SetTheme (int resid)
		{
			Theme = resid;
		}

		public virtual void StartActivity (Intent intent)
		{
			Android.App.Host.StartActivity (intent, this, -1);
		}

		public void StartActivity (Type type)
		{
			StartActivity (new Intent (this, type));
		}
	}

	// Preferences kept as <map><string name="k">v</string></map> in $HOME/shared_prefs/<name>.xml (HOME read when opened).
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string path;
		readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public SharedPreferences (string name)
		{
			string home = System.Environment.GetEnvironmentVariable ("HOME") ?? System.Environment.GetFolderPath (System.Environment.SpecialFolder.UserProfile);
			path = Path.Combine (home, "shared_prefs", name + ".xml");
			if (File.Exists (path))
				foreach (XElement e in XDocument.Load (path).Root.Elements ("string"))
					values [e.Attribute ("name").Value] = e.Value;
		}

		public string GetString (string key, string defValue)
		{
			lock (values) {
				string value;
				return values.TryGetValue (key, out value) ? value : defValue;
			}
		}

		/// <summary>
		/// Edit returns this same object, so PutString changes what GetString returns even before
		/// Commit; on Android an editor's changes are seen only after commit or apply.
		/// </summary>
		public ISharedPreferencesEditor Edit ()
		{
			return this;
		}

		public ISharedPreferencesEditor PutString (string key, string value)
		{
			lock (values) {
				if (value == null)
					values.Remove (key);
				else
					values [key] = value;
			}
			return this;
		}

		public bool Commit ()
		{
			lock (values) {
				Directory.CreateDirectory (Path.GetDirectoryName (path));
				new XDocument (new XElement ("map", values.Select (v => new XElement ("string", new XAttribute ("name", v.Key), v.Value)))).Save (path);
			}
			// True is always returned and a failed write throws instead; Android's commit returns
			// false when the write fails.
			return true;
		}
	}

	public enum FileCreationMode
	{
		Private = 0,
	}

	public interface ISharedPreferences : IJavaObject
	{
		string GetString (string key, string defValue);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutString (string key, string value);
		bool Commit ();
	}

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000,
		ClearTop = 0x04000000,
		SingleTop = 0x20000000,
		ReorderToFront = 0x00020000,
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which)
		{
			Which = which;
		}

		public int Which { get; private set; }
	}

	// Answers queries on the pictures the device handed to the app (content://media/... → file name and path).
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();
		static readonly Dictionary<string, string> media = new Dictionary<string, string> ();

		internal static Android.Net.Uri AddMedia (string filePath)
		{
			lock (media) {
				var uri = Android.Net.Uri.Parse ("content://media/external/images/media/" + (media.Count + 1));
				media [uri.ToString ()] = Path.GetFullPath (filePath);
				return uri;
			}
		}

		public virtual ICursor Query (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			string path;
			lock (media)
				if (!media.TryGetValue (uri.ToString (), out path))
					return null;
			// A null projection throws here, while Android's query takes null to mean all columns.
			return new Cursor (projection, projection.Select (c => c == "_display_name" ? Path.GetFileName (path) : c == "_data" ? path : null).ToArray ());
		}

		sealed class Cursor : Java.Lang.Object, ICursor
		{
			readonly string[] columns;
			readonly string[] row;

			public Cursor (string[] columns, string[] row)
			{
				this.columns = columns;
				this.row = row;
			}

			public int Count { get { return 1; } }
			public int GetColumnIndex (string columnName) { return Array.IndexOf (columns, columnName); }
			public string GetString (int columnIndex) { return row [columnIndex]; }
			public bool MoveToFirst () { return true; }
		}
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionSearch = "android.intent.action.SEARCH";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		public readonly Dictionary<string, object> Extras = new Dictionary<string, object> ();

		public Intent ()
		{
		}

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (Context packageContext, Type type)
		{
			Component = type;
		}

		public string Action { get; set; }
		public Type Component { get; set; }
		public Android.Net.Uri Data { get; set; }
		public ActivityFlags Flags { get; set; }
		public string Type { get; set; }

		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent ("android.intent.action.CHOOSER");
			chooser.Extras ["android.intent.extra.INTENT"] = target;
			chooser.Extras ["android.intent.extra.TITLE"] = title;
			return chooser;
		}

		public Intent SetAction (string action)
		{
			Action = action;
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent SetType (string type)
		{
			Type = type;
			return this;
		}

		Intent Put (string name, object value)
		{
			Extras [name] = value;
			return this;
		}

		public Intent PutExtra (string name, int value) { return Put (name, value); }
		public Intent PutExtra (string name, bool value) { return Put (name, value); }
		public Intent PutExtra (string name, string value) { return Put (name, value); }
		public Intent PutExtra (string name, string[] value) { return Put (name, value); }
		public Intent PutExtra (string name, IParcelable value) { return Put (name, value); }

		public int GetIntExtra (string name, int defaultValue)
		{
			object value;
			return Extras.TryGetValue (name, out value) && value is int ? (int) value : defaultValue;
		}

		public bool GetBooleanExtra (string name, bool defaultValue)
		{
			object value;
			return Extras.TryGetValue (name, out value) && value is bool ? (bool) value : defaultValue;
		}

		public string GetStringExtra (string name)
		{
			object value;
			return Extras.TryGetValue (name, out value) ? value as string : null;
		}
	}
}

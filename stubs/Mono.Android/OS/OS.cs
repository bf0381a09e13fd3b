// Stand-in for Android.OS (AsyncTask on the host's UI thread and pool, Build, Bundle, Environment, IParcelable) and Android.Preferences.PreferenceActivity.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.OS
{
	public interface IParcelable : IJavaObject
	{
	}

	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static Bundle Empty {
			get { return new Bundle (); }
		}

		public bool ContainsKey (string key)
		{
			return values.ContainsKey (key);
		}

		public ICollection<string> KeySet ()
		{
			return new List<string> (values.Keys);
		}

		public void PutInt (string key, int value)
		{
			values [key] = value;
		}

		public int GetInt (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int) value : 0;
		}

		public void PutString (string key, string value)
		{
			values [key] = value;
		}

		public string GetString (string key)
		{
			object value;
			return values.TryGetValue (key, out value) ? value as string : null;
		}
	}

	public enum BuildVersionCodes
	{
		JellyBean = 16,
	}

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt {
				// Fixed at API level 16 in this stub; Android reports the device's own level.
				get { return BuildVersionCodes.JellyBean; }
			}
		}
	}

	public static class Environment
	{
		public static string DirectoryPictures {
			get { return "Pictures"; }
		}

		public static Java.IO.File GetExternalStoragePublicDirectory (string type)
		{
			// Resolves under the host's HOME or user-profile folder, not under Android's shared
			// external storage.
			return new Java.IO.File (System.IO.Path.Combine (System.Environment.GetEnvironmentVariable ("HOME") ?? System.Environment.GetFolderPath (System.Environment.SpecialFolder.UserProfile), type));
		}
	}

	public abstract class AsyncTask : Java.Lang.Object
	{
		protected abstract Java.Lang.Object DoInBackground (params Java.Lang.Object[] native_parms);

		protected virtual void OnPreExecute ()
		{
		}

		protected virtual void OnPostExecute (Java.Lang.Object result)
		{
		}

		// OnPreExecute here (the UI thread), DoInBackground on the pool, OnPostExecute posted back to the UI thread.
		public AsyncTask Execute (params Java.Lang.Object[] native_parms)
		{
			// There is no run-once check here; Android throws IllegalStateException on a second
			// Execute.
			OnPreExecute ();
			Task.Factory.StartNew (() => {
				Java.Lang.Object result;
				try {
					result = DoInBackground (native_parms);
				} catch (Exception e) {
					Android.App.Host.Post (() => ExceptionDispatchInfo.Capture (e).Throw ());
					return;
				}
				Android.App.Host.Post (() => OnPostExecute (result));
			}, CancellationToken.None, TaskCreationOptions.None, Android.App.Host.Scheduler);
			return this;
		}
	}
}

namespace Android.Preferences
{
	public class PreferenceActivity : Android.App.ListActivity
	{
	}
}

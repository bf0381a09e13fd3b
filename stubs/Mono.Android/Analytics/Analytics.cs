// Stand-in for Com.Google.Analytics.Tracking.Android (GoogleAnalytics, Tracker): records what the app sends.
using System.Collections.Generic;

namespace Com.Google.Analytics.Tracking.Android
{
	public class GoogleAnalytics : Java.Lang.Object
	{
		static readonly GoogleAnalytics instance = new GoogleAnalytics ();
		readonly Dictionary<string, Tracker> trackers = new Dictionary<string, Tracker> ();

		public static GoogleAnalytics GetInstance (global::Android.Content.Context context)
		{
			return instance;
		}

		public Tracker GetTracker (string trackingId)
		{
			lock (trackers) {
				Tracker tracker;
				if (!trackers.TryGetValue (trackingId ?? "", out tracker))
					trackers [trackingId ?? ""] = tracker = new Tracker ();
				return tracker;
			}
		}
	}

	public class Tracker : Java.Lang.Object
	{
		/// <summary>
		/// SendView and SendEvent only append their hits to this list, unlike the library's
		/// Tracker, which dispatches them to Google Analytics.
		/// </summary>
		public readonly List<string> Sent = new List<string> ();

		public void SendView (string screenName)
		{
			lock (Sent)
				Sent.Add ("view " + screenName);
		}

		public void SendEvent (string category, string action, string label, Java.Lang.Long value)
		{
			lock (Sent)
				Sent.Add ("event " + category + "/" + action + "/" + label + "/" + value);
		}
	}
}

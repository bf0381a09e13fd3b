using Android.Content;

using Com.Google.Analytics.Tracking.Android;

namespace EvdeVia
{
    /// <summary>
    /// Analytics for code that is not itself an activity or fragment.
    /// </summary>
    public class AnalyticsService : IAnalyticAware
    {
        public AnalyticsService(Context context)
        {
            this.SetupAnalytics(context);
        }

        public GoogleAnalytics AnalyticsInstance { get; set; }

        public Tracker AnalyticsTracker { get; set; }
    }

    public static class AnalyticsExt
    {
        /// <summary>
        /// Gives the target the app's tracker (id from @string/ga_trackingId); it must run before
        /// the target sends its first view.
        /// </summary>
        public static void SetupAnalytics(this IAnalyticAware target, Context context)
        {
            target.AnalyticsInstance = GoogleAnalytics.GetInstance(context);
            target.AnalyticsTracker = target.AnalyticsInstance.GetTracker(context.GetString(Resource.String.ga_trackingId));
        }
    }
}

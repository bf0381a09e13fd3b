/*
 * Lets a component carry a settable Google Analytics instance and tracker.
 */
using Com.Google.Analytics.Tracking.Android;

namespace EvdeVia
{
    public interface IAnalyticAware
    {
        GoogleAnalytics AnalyticsInstance { get; set; }

        Tracker AnalyticsTracker { get; set; }
    }
}

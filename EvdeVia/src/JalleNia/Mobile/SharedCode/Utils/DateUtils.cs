/*
 * Turns the service's Unix-second timestamps into local DateTime values and short relative
 * phrases; the int overload converts through FromUnixTime and hands off to the DateTime overload.
 */
using System;

namespace JalleNia.Mobile.SharedCode.Utils
{
    /// <summary>
    /// The service sends every date as Unix time in seconds (UTC).
    /// </summary>
    public static class DateUtils
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime FromUnixTime(this int unixSeconds)
        {
            // From the UTC epoch, then to the device's time zone: 86400 is 2 Jan 1970 00:00 UTC.
            return UnixEpoch.AddSeconds(unixSeconds).ToLocalTime();
        }

        public static string GetRelativeFormattedTime(int unixSeconds)
        {
            return GetRelativeFormattedTime(FromUnixTime(unixSeconds));
        }

        /// <summary>
        /// "just now", "5 minutes ago", "3 hours ago", "yesterday", "4 days ago", then the date.
        /// </summary>
        public static string GetRelativeFormattedTime(this DateTime time)
        {
            // A future time gives a negative span and so "just now".
            var span = DateTime.Now - time;
            if (span.TotalMinutes < 1)
                return "just now";
            if (span.TotalHours < 1)
                return Plural((int)span.TotalMinutes, "minute");
            // Casts truncate: 90 minutes gives "1 hour ago" (no plural s).
            if (span.TotalDays < 1)
                return Plural((int)span.TotalHours, "hour");
            if (span.TotalDays < 2)
                return "yesterday";
            if (span.TotalDays < 7)
                return Plural((int)span.TotalDays, "day");
            // From seven days on, the date in the current culture.
            return time.ToString("MMM dd, yyyy");
        }

        private static string Plural(int count, string unit)
        {
            return string.Format("{0} {1}{2} ago", count, unit, count == 1 ? string.Empty : "s");
        }
    }
}

using Android.Content;
using Android.Text;

namespace EvdeVia.Utils
{
    /// <summary>
    /// Turns the service's HTML snippets into styled text for text views.
    /// </summary>
    public static class Html2SpanConverter
    {
        /// <summary>
        /// Null gives empty text; surrounding blanks are dropped so a snippet takes no more room
        /// than its text.
        /// </summary>
        public static ISpanned FromHtml(Context context, string html)
        {
            return Html.FromHtml((html ?? string.Empty).Trim());
        }
    }
}

using System;
using System.Text.RegularExpressions;

using Android.App;
using Android.Views;
using Android.Widget;

using EvdeVia.Utils;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// View holder for rows whose HTML content is shown as a column of child views: the text
    /// between images in text views and each image in an image view.
    /// </summary>
    public abstract class AbstractCompositeViewItemHolder<T> : AbstractViewHolder<T>
    {
        private static readonly Regex ImageTag = new Regex(
            "<img\\b[^>]*?\\bsrc\\s*=\\s*[\"']([^\"']+)[\"'][^>]*>",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        protected AbstractCompositeViewItemHolder(Activity context, T data)
            : base(context, data)
        {
        }

        /// <summary>
        /// The container's children are replaced, so a reused row shows only this content.
        /// </summary>
        protected void SetHtmlContent(string html, LinearLayout container)
        {
            container.RemoveAllViews();

            var start = 0;
            foreach (Match match in ImageTag.Matches(html ?? string.Empty))
            {
                this.AddText(html.Substring(start, match.Index - start), container);
                this.AddImage(match.Groups[1].Value, container);
                start = match.Index + match.Length;
            }

            this.AddText(start == 0 ? html : html.Substring(start), container);
        }

        private void AddText(string html, LinearLayout container)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return;
            }

            var textView = new TextView(this.Context);
            textView.TextFormatted = Html2SpanConverter.FromHtml(this.Context, html);
            container.AddView(textView);
        }

        private void AddImage(string url, LinearLayout container)
        {
            Uri uri;
            if (!Uri.TryCreate(System.Net.WebUtility.HtmlDecode(url), UriKind.Absolute, out uri))
            {
                return;
            }

            var imageView = new ImageView(this.Context);
            using (var tag = new Java.Lang.String(uri.ToString()))
            {
                imageView.Tag = tag;
            }

            var image = ImageLoader.DefaultRequestImage(uri, new ImageWrapper(imageView, this.Context));
            if (image != null)
            {
                imageView.SetImageDrawable(image);
            }

            container.AddView(imageView);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Android.Graphics.Drawables;
using Android.Util;

namespace EvdeVia.Utils
{
    /// <summary>
    /// Loads images by URL in the background and keeps them in memory. A request answers at once
    /// with the image when it is already loaded; otherwise it answers null and tells the asker
    /// through IImageUpdated when the download is done.
    /// </summary>
    public static class ImageLoader
    {
        private static readonly HttpClient httpClient = new HttpClient();

        private static readonly Dictionary<Uri, Drawable> cache = new Dictionary<Uri, Drawable>();

        /// <summary>
        /// Who waits for each download that is running, so a URL is downloaded once however many
        /// rows ask for it.
        /// </summary>
        private static readonly Dictionary<Uri, List<IImageUpdated>> pending = new Dictionary<Uri, List<IImageUpdated>>();

        /// <summary>
        /// With fromCache only a loaded image is returned and no download starts.
        /// </summary>
        public static Drawable DefaultRequestImage(Uri uri, IImageUpdated notify, bool fromCache = false)
        {
            lock (cache)
            {
                Drawable image;
                if (cache.TryGetValue(uri, out image))
                {
                    return image;
                }

                if (fromCache)
                {
                    return null;
                }

                List<IImageUpdated> waiting;
                if (pending.TryGetValue(uri, out waiting))
                {
                    if (notify != null)
                    {
                        waiting.Add(notify);
                    }

                    return null;
                }

                pending[uri] = notify != null ? new List<IImageUpdated> { notify } : new List<IImageUpdated>();
            }

            Task.Run(() => Download(uri));
            return null;
        }

        private static void Download(Uri uri)
        {
            Drawable image = null;
            try
            {
                using (var stream = new MemoryStream(httpClient.GetByteArrayAsync(uri).Result))
                {
                    image = Drawable.CreateFromStream(stream, uri.ToString());
                }
            }
            catch (Exception exception)
            {
                Log.Error("ImageLoader", string.Format("Failed to load {0}: {1}", uri, exception.Message));
            }

            List<IImageUpdated> waiting;
            lock (cache)
            {
                if (image != null)
                {
                    cache[uri] = image;
                }

                waiting = pending[uri];
                pending.Remove(uri);
            }

            if (image == null)
            {
                return;
            }

            foreach (var notify in waiting)
            {
                notify.UpdatedImage(uri);
            }
        }
    }

    /// <summary>
    /// Puts a downloaded image into its view, unless the view has been reused for another URL
    /// meanwhile (its tag holds the URL it asked for).
    /// </summary>
    public class ImageWrapper : IImageUpdated
    {
        private readonly Android.Widget.ImageView imageView;
        private readonly Android.App.Activity context;

        public ImageWrapper(Android.Widget.ImageView imageView, Android.App.Activity context)
        {
            this.imageView = imageView;
            this.context = context;
        }

        public void UpdatedImage(Uri uri)
        {
            this.context.RunOnUiThread(() =>
            {
                var tag = this.imageView.Tag != null ? this.imageView.Tag.ToString() : null;
                if (tag != uri.ToString() && tag != uri.OriginalString)
                {
                    return;
                }

                var image = ImageLoader.DefaultRequestImage(uri, null, true);
                if (image != null)
                {
                    this.imageView.SetImageDrawable(image);
                }
            });
        }
    }
}

using Android.App;
using Android.OS;
using EvdeVia.Utils;
using EvdeVia.Views;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Shows an attachment's image full size, with pinch zoom.
    /// </summary>
    [Activity(Label = "Attachment")]
    public class ImageViewActivity : BaseActivity
    {
        public const string ImageUrlKey = "ImageUrl";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ImageViewDialogLayout);

            var imageUrl = Intent.GetStringExtra(ImageUrlKey);
            var imageView = FindViewById<TouchImageView>(Resource.Id.imagePreview);
            // The tag lets the image loader hand a late download to this view.
            using (var tag = new Java.Lang.String(imageUrl))
            {
                imageView.Tag = tag;
            }

            var drawable = ImageLoader.DefaultRequestImage(new System.Uri(imageUrl), new ImageWrapper(imageView, this));
            if (drawable != null)
            {
                imageView.SetImageDrawable(drawable);
            }
        }
    }
}

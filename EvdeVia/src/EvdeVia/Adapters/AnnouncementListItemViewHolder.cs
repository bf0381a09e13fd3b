/*
 * Binds an announcement to a list row: the poster's photo and name, the title parsed as HTML, and
 * the details turned into spans. It also sets the outer margin layout's spacing from the item's
 * IsFirst and IsLast flags. InitViewHolder looks up the child views once, and BindViewData then
 * fills them, so it must run first. ToggleAnnouncementDetails switches the row between showing the
 * title and showing the details. The static helpers convert between dp and pixels using the system
 * density over a 160 dpi baseline.
 */
using Android.App;
using Android.Content.Res;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using EvdeVia.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    public class AnnouncementListItemViewHolder : AbstractViewHolder<Announcement> 
    {
        private UserImageView posterPhoto;
        private UserTextView posterName;
        private TextView textViewAnnouncementTitle;
        private TextView textViewAnnouncementDetails;
        private LinearLayout marginLayout;
        /// <summary>
        /// Computed once from the system display metrics when the class is first used; at 320 dpi,
        /// 10 * (320 / 160) gives 20 pixels.
        /// </summary>
        private static int MarginPixels = ConvertDpToPixels(10);

        /// <summary>
        /// The view argument is ignored here; InitViewHolder receives the view and finds the
        /// children.
        /// </summary>
        public AnnouncementListItemViewHolder(Activity context, Announcement data, View view) : base(context,data)
        {
        }

        public override void InitViewHolder(View view)
        {
            posterPhoto = view.FindViewById<UserImageView>(Resource.Id.imageViewPosterIcon);
            posterName = view.FindViewById<UserTextView>(Resource.Id.textViewPosterName);
            textViewAnnouncementTitle = view.FindViewById<TextView>(Resource.Id.textViewAnnouncementTitle);
            textViewAnnouncementDetails = view.FindViewById<TextView>(Resource.Id.textViewAnnouncementDetails);
            marginLayout = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutMargin);
        }

        public override void BindViewData(Announcement announcement)
        {
            BindMemberFields(announcement.PostedBy, posterPhoto, posterName);
            // The title goes through Android's Html.FromHtml, while the details use the app's
            // converter with the activity context.
            textViewAnnouncementTitle.TextFormatted = Html.FromHtml(announcement.Title);
            textViewAnnouncementDetails.TextFormatted = Html2SpanConverter.FromHtml(Context, announcement.Content);

            // Middle rows get the layout's own margins (none) back, as a reused row may hold an end
            // row's; only the list ends get the 10 dp spacing.
            if (announcement.IsLast || announcement.IsFirst)
            {
                // Keeps the current width and height; the margins below are then set explicitly
                // for this row.
                var layoutParams = new LinearLayout.LayoutParams(marginLayout.LayoutParameters);
                layoutParams.RightMargin = layoutParams.LeftMargin = MarginPixels;
                // A list with a single item is both first and last, so it gets 10 dp on all four
                // sides.
                layoutParams.TopMargin = (announcement.IsFirst) ? MarginPixels : 0;
                layoutParams.BottomMargin = (announcement.IsLast) ? MarginPixels : 0;
                marginLayout.LayoutParameters = layoutParams;
            }
            else
            {
                marginLayout.LayoutParameters = new LinearLayout.LayoutParams(marginLayout.LayoutParameters);
            }
        }

        /// <summary>
        /// Divides by the density scale and truncates; 15 px at 240 dpi gives 15 / 1.5 = 10 dp.
        /// </summary>
        public static int ConvertPixelsToDp(float px)
        {
            var metrics = Resources.System.DisplayMetrics;
            float dp = px / ((int)metrics.DensityDpi / 160f);
            return (int)dp;
        }

        public static int ConvertDpToPixels(int dp)
        {
            var metrics = Resources.System.DisplayMetrics;
            // The result is truncated: 10 dp at 213 dpi gives 10 * 1.33125 = 13.3125, returned as
            // 13 px.
            float px = dp * ((int)metrics.DensityDpi / 160f);
            return (int)px;
        }

        /// <summary>
        /// Afterwards exactly one of title and details is visible, whatever both were before:
        /// visible details are hidden and the title shown, otherwise the reverse.
        /// </summary>
        public void ToggleAnnouncementDetails()
        {
            if (textViewAnnouncementDetails.Visibility == ViewStates.Visible)
            {
                textViewAnnouncementDetails.Visibility = ViewStates.Gone;
                textViewAnnouncementTitle.Visibility = ViewStates.Visible;
            } else
            {
                textViewAnnouncementDetails.Visibility = ViewStates.Visible;
                textViewAnnouncementTitle.Visibility = ViewStates.Gone;
            }
        }
    }
}

/*
 * Fills one post row. InitViewHolder finds the views, and BindViewData sets the HTML content, an
 * optional signature, the attachments, the date, the author and the like button. Each bind
 * attaches a new LikeClickListener that holds the bound Post. A click rates the post through the
 * service off the UI thread, flips IsLiked on that same Post object and sends an analytics event.
 * It then swaps the icon back on the UI thread, with a spinner shown in place of the icon while
 * the call runs.
 */
using System;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// BaseAdapter item holder for post items
    /// </summary>
    public class PostListViewItemHolder : AbstractCompositeViewItemHolder<Post>
    {
        private TextView lastPostDateView;
        private UserTextView posterName;
        private UserImageView userImageView;
        private ImageView likeImageView;
        private ProgressBar progressBarView;
        private LinearLayout postContentContainer;
        private HorizontalScrollView attachmentsHorizontalScrollView;
        private LinearLayout attachmentsContainerView;
        private View verticalDivider;
        private LinearLayout signatureContainer;

        /// <summary>
        /// Derives from Java.Lang.Object so Android can hold it as a Java click listener. It keeps
        /// the Post and the spinner from the bind that created it.
        /// </summary>
        class LikeClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly Post item;
            private readonly Activity context;
            private readonly ProgressBar progressBarLike;

            public LikeClickListener(Post item, Activity context, ProgressBar progressBarLike)
            {
                this.item = item;
                this.context = context;
                this.progressBarLike = progressBarLike;
            }

            public void OnClick(View v)
            {
                if (!item.CanLike)
                    return;

                // The listener is only set on the like image, so the clicked view is always that
                // ImageView.
                var likeImageView = (ImageView)v;
                likeImageView.Visibility = ViewStates.Invisible;
                progressBarLike.Visibility = ViewStates.Visible;

                // The rating call runs off the UI thread, so every view change inside it goes
                // through RunOnUiThread.
                TaskFactory.StartNew(() =>
                {
                    // The rating sent is the opposite of the current state: a liked post sends
                    // down and an unliked one sends up. IsLiked flips only after this call
                    // returns, so a throwing call leaves it unchanged.
                    JalleNiaServiceClient.Factory.Create().RatePost(item.Id,
                        item.IsLiked ? PostRating.down : PostRating.up);

                    item.IsLiked = !item.IsLiked;

                    // IsLiked is already flipped here, so "Liked" is recorded right after a like.
                    var analyticsService = new AnalyticsService(context);
                    analyticsService.AnalyticsTracker.SendEvent("UserActivity", item.IsLiked ? "Liked" : "UnLiked", "Post", null);

                    context.RunOnUiThread(() => 
                    {
                        // A liked post shows thumbs_down and an unliked one thumbs_up, the same
                        // choice BindViewData makes.
                        likeImageView.SetImageResource(item.IsLiked ? Resource.Drawable.thumbs_down : Resource.Drawable.thumbs_up);
                        progressBarLike.Visibility = ViewStates.Invisible;
                        likeImageView.Visibility = ViewStates.Visible;
                    });
                }, context, () =>
                {
                    // A failed call puts the thumb back in place of the spinner, unchanged.
                    progressBarLike.Visibility = ViewStates.Invisible;
                    likeImageView.Visibility = ViewStates.Visible;
                });
            }
        }

        public PostListViewItemHolder(Activity context, Post data) : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            verticalDivider = view.FindViewById(Resource.Id.vertical_divider);
            lastPostDateView = view.FindViewById<TextView>(Resource.Id.LastPosterTime);
            posterName = view.FindViewById<UserTextView>(Resource.Id.PosterName);
            userImageView = view.FindViewById<UserImageView>(Resource.Id.ImgAvatar);
            likeImageView = view.FindViewById<ImageView>(Resource.Id.like_image);
            progressBarView = view.FindViewById<ProgressBar>(Resource.Id.progress_bar_like);
            postContentContainer = view.FindViewById<LinearLayout>(Resource.Id.post_text_container);
            attachmentsHorizontalScrollView = view.FindViewById<HorizontalScrollView>(Resource.Id.HorizontalScrollViewAttachments);
            attachmentsContainerView = view.FindViewById<LinearLayout>(Resource.Id.LinearLayoutAttachmentsContainer);
            signatureContainer = view.FindViewById<LinearLayout>(Resource.Id.signature_container);
        }

        public override void BindViewData(Post data)
        {
            // Without content the container is still emptied, so a reused row keeps no old text.
            SetHtmlContent(data.PostContent, postContentContainer);

            // The signature appears only when the post allows it, the author has a non-blank
            // signature and the setting equals "true" in any case. For example, "TRUE" shows it,
            // while a blank or missing setting hides it. Author must not be null.
            var showSignature = Config.SettingsProvider.GetSettingValue(Config.ShowSignature);
            if (data.ShowSignature && 
                !string.IsNullOrWhiteSpace(data.Author.Signature) &&
                !string.IsNullOrWhiteSpace(showSignature) &&
                showSignature.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                signatureContainer.Visibility = ViewStates.Visible;
                SetHtmlContent(data.Author.Signature, signatureContainer);
            }
            else
            {
                signatureContainer.Visibility = ViewStates.Gone;
            }

            // For null or empty attachments, SetAttachments2View is skipped and only the scroll
            // view is hidden.
            if (data.Attachments != null && data.Attachments.Count > 0)
            {
                AttachmentService.SetAttachments2View(Context, data.Attachments, attachmentsContainerView);
                attachmentsHorizontalScrollView.Visibility = ViewStates.Visible;
            }
            else
            {
                attachmentsHorizontalScrollView.Visibility = ViewStates.Gone;
            }
            
            // PostDate holds Unix time and is converted before formatting.
            lastPostDateView.Text = DateUtils.GetRelativeFormattedTime(data.PostDate.FromUnixTime());
            BindMemberFields(data.Author, userImageView, posterName);

            // When the post can't be liked, the divider is hidden along with the icon.
            if (data.CanLike)
            {
                var imageRes = data.IsLiked
                    ? Resource.Drawable.thumbs_down
                    : Resource.Drawable.thumbs_up;

                likeImageView.SetImageResource(imageRes);
                likeImageView.Visibility = ViewStates.Visible;
                verticalDivider.Visibility = ViewStates.Visible;
            }
            else
            {
                likeImageView.Visibility = ViewStates.Gone;
                verticalDivider.Visibility = ViewStates.Gone;
            }
            
            // The listener is set even when CanLike is false, because OnClick then returns at
            // once. Each bind replaces the listener, so a click acts on the currently bound post.
            likeImageView.SetOnClickListener(new LikeClickListener(data, Context, progressBarView));
        }
    }
}

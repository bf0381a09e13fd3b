/*
 * Fills a conversation message row: the HTML body into a content container, attachments into a
 * horizontal strip, a relative time and the author. The strip is shown only when the message has
 * attachments. Body and author are bound only when present. InitViewHolder must run before
 * BindViewData, which writes to the fields it finds.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    public class ConversationMessageViewHolder : AbstractCompositeViewItemHolder<ConversationMessage>
    {
        private TextView lastPostDateView;
        private UserTextView posterName;
        private UserImageView imageView;
        private LinearLayout contentContainer;
        private HorizontalScrollView attachmentsHorizontalScrollView;
        private LinearLayout attachmentsContainerView;

        public ConversationMessageViewHolder(Activity context, ConversationMessage data, View view) : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            lastPostDateView = view.FindViewById<TextView>(Resource.Id.textViewLastPostDate);
            posterName = view.FindViewById<UserTextView>(Resource.Id.textViewPosterName);
            imageView = view.FindViewById<UserImageView>(Resource.Id.imageViewPosterIcon);
            // The body goes into this container, not a single text view.
            contentContainer = view.FindViewById<LinearLayout>(Resource.Id.listItemConversationMesg_contentContainer);
            attachmentsHorizontalScrollView = view.FindViewById<HorizontalScrollView>(Resource.Id.attachmentsHorizontalScrollView);
            attachmentsContainerView = view.FindViewById<LinearLayout>(Resource.Id.attachmentsContainerView);
        }

        public override void BindViewData(ConversationMessage data)
        {
            // A null body skips SetHtmlContent and leaves the container as it is.
            if ( data.Content != null )
                SetHtmlContent(data.Content,contentContainer);
            // A null or empty attachment list hides the strip, so a reused row doesn't show one
            // for a message without attachments.
            if (data.Attachments != null && data.Attachments.Count > 0)
            {
                // The attachment views are built into the inner container; the scroll view around
                // it is what gets shown or hidden.
                AttachmentService.SetAttachments2View(Context, data.Attachments, attachmentsContainerView);
                attachmentsHorizontalScrollView.Visibility = ViewStates.Visible;
            }
            else
            {
                attachmentsHorizontalScrollView.Visibility = ViewStates.Gone;
            }
            // The message date is Unix time and is converted before relative formatting.
            lastPostDateView.Text = DateUtils.GetRelativeFormattedTime(DateUtils.FromUnixTime(data.Date));
            if ( data.Author != null )
            BindMemberFields(data.Author, imageView, posterName);
        }
    }
}

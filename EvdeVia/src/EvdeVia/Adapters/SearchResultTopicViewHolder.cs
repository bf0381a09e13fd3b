/*
 * Fills a topic search result row. The title is rendered from HTML, with a placeholder when it is
 * null, and styled by its unread state. The row also shows the topic's start date as relative
 * time, its starter and its total post count.
 */
using System.Globalization;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    public class SearchResultTopicViewHolder : AbstractViewHolder<ITopic>
    {
        private TextView topicName;
        private TextView topicCreatedDateView;
        private TextView totalPostsView;
        private UserTextView topicOwnerNameView;
        private UserImageView topicOwnerImageView;

        public SearchResultTopicViewHolder(Activity context, ITopic data, View view)
            : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            topicName = view.FindViewById<TextView>(Resource.Id.TopicNamePost);
            topicCreatedDateView = view.FindViewById<TextView>(Resource.Id.topic_created_date);
            totalPostsView = view.FindViewById<TextView>(Resource.Id.TotalPostsView);
            topicOwnerNameView = view.FindViewById<UserTextView>(Resource.Id.topic_owner_name);
            topicOwnerImageView = view.FindViewById<UserImageView>(Resource.Id.topic_owner_image);
        }

        public override void BindViewData(ITopic data)
        {
            // A null title shows "[UNTITLED]", and HTML markup in the title is rendered as styled
            // text.
            topicName.TextFormatted = Html.FromHtml(data.Title ?? "[UNTITLED]");
            // Topics with unread posts use ForumTopicTitleFont and the rest use the readable
            // style.
            topicName.SetTextAppearance(Context, data.HasUnreadPosts ? Resource.Style.ForumTopicTitleFont : Resource.Style.ForumTopicTitleFontReadable);
            // StartDate holds Unix time and is converted before the relative formatting.
            topicCreatedDateView.Text = DateUtils.FromUnixTime(data.StartDate).GetRelativeFormattedTime();
            BindMemberFields(data.Starter, topicOwnerImageView, topicOwnerNameView);
            // Shows TotalPosts as it is, with invariant digits.
            totalPostsView.Text = data.TotalPosts.ToString(CultureInfo.InvariantCulture);
        }
    }
}

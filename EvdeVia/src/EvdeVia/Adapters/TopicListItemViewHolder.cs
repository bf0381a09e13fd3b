/*
 * Fills a topic list row. It sets a follow icon whose click listener gets the owning adapter, then
 * the HTML title with its unread style and a reply count with a singular or plural label. Last
 * comes either the preview of the last post or, with no preview, the topic's starter and start
 * date. InitViewHolder has to run before BindViewData, because the view fields are null until
 * then.
 */
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    public class TopicListItemViewHolder : AbstractViewHolder<ITopic>
    {
        private TextView topicName;
        private LinearLayout unreadPostLayout;
        private ImageView followImageView;
        private UserImageView lastPosterImageView;
        private UserTextView lastPosterNameView;
        private TextView lastPostDateView;
        private TextView lastPostContentView;
        private TextView repliesCount;
        private TextView repliesTitle;
        /// <summary>
        /// Passed to each FollowOnClickListener so a follow click can reach the list that holds the
        /// row.
        /// </summary>
        private readonly INorrimexAdapter adapter;

        public TopicListItemViewHolder(Activity context, ITopic data, View view, INorrimexAdapter adapter)
            : base(context, data)
        {
            this.adapter = adapter;
        }

        public override void InitViewHolder(View view)
        {
            topicName = view.FindViewById<TextView>(Resource.Id.TopicNamePost);
            followImageView = view.FindViewById<ImageView>(Resource.Id.FollowImageView);
            lastPosterImageView = view.FindViewById<UserImageView>(Resource.Id.last_user_pic);            
            lastPosterNameView = view.FindViewById<UserTextView>(Resource.Id.last_user_name);
            lastPostDateView = view.FindViewById<TextView>(Resource.Id.last_user_time);
            lastPostContentView = view.FindViewById<TextView>(Resource.Id.last_text_preview);
            repliesCount = view.FindViewById<TextView>(Resource.Id.replies_count);
            repliesTitle = view.FindViewById<TextView>(Resource.Id.replies_title);
        }

        public override void BindViewData(ITopic data)
        {
            // The icon depends on IsFollowing, while both branches attach a new
            // FollowOnClickListener for the bound topic.
            if (data.IsFollowing)
            {
                followImageView.SetImageResource(Resource.Drawable.favorite_black_small);
                followImageView.Clickable = true;
                followImageView.SetOnClickListener(new FollowOnClickListener(adapter, data));
            }
            else
            {
                followImageView.SetImageResource(Resource.Drawable.favorite_char_small);
                followImageView.SetOnClickListener(new FollowOnClickListener(adapter, data));
            }

            topicName.TextFormatted = Html.FromHtml(data.Title ?? "[UNTITLED]");
            topicName.SetTextAppearance(Context, data.HasUnreadPosts ? Resource.Style.ForumTopicTitleFont : Resource.Style.ForumTopicTitleFontReadable);
            // The first post isn't counted as a reply. For example, TotalPosts 5 shows "4".
            repliesCount.Text = (data.TotalPosts - 1).ToString();
            // Only TotalPosts 2, meaning one reply, gets "REPLY". Every other count gets
            // "REPLIES", including zero replies when TotalPosts is 1.
            repliesTitle.Text = data.TotalPosts == 2 ? "REPLY" : "REPLIES";

            // A preview with Id 0 or less is treated the same as no preview.
            if (data.Preview != null && data.Preview.Id > 0)
            {
                lastPostContentView.Visibility = ViewStates.Visible;
                var preview = data.Preview;
                lastPostContentView.Text = preview.PostContent;
                // PostDate holds Unix time and is converted before formatting.
                lastPostDateView.Text = DateUtils.FromUnixTime(preview.PostDate).GetRelativeFormattedTime();
                
                // With no preview author, the member fields are cleared rather than kept from a
                // reused view.
                BindMemberFields(preview.Author, lastPosterImageView, lastPosterNameView);
            }
            else
            {
                // With no usable preview, the content line is hidden and the poster and date
                // fields show the topic's starter and start date instead.
                lastPostContentView.Visibility = ViewStates.Gone;
                BindMemberFields(data.Starter, lastPosterImageView, lastPosterNameView);
                lastPostDateView.Text = DateUtils.FromUnixTime(data.StartDate).GetRelativeFormattedTime();
            }
        }
    }
}

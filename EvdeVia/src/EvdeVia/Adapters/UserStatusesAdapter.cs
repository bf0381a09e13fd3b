/*
 * Shows one member's status feed. The adapter loads the first page and then later pages from the
 * service for its userId. Each row's UserStatusViewHolder binds the author's picture and name, the
 * status HTML and a line with the status's age and comment count. userId is the adapter's only
 * state of its own and is copied into clones.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Status feed of one member, page by page.
    /// </summary>
    public class UserStatusesAdapter : AbstractNorrimexAdapter<Status>
    {
        private int userId;

        public UserStatusesAdapter(Activity context, UserStatusesAdapter currentAdapter, int userId)
            : base(context, currentAdapter)
        {
            this.userId = userId;
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<Status> newAdapter)
        {
            // Copying userId keeps the clone loading this member's feed; the cast expects a
            // UserStatusesAdapter.
            base.CloneAdapter(newAdapter);
            ((UserStatusesAdapter)newAdapter).userId = this.userId;
        }

        public override int GetResourceLayout(Status dataItem)
        {
            return Resource.Layout.UserStatusListItemView;
        }

        protected override PagedData<Status> InitDataImpl()
        {
            return JalleNiaServiceClient.Factory.Create().GetMemberFeed(userId);
        }

        protected override PagedData<Status> LoadMoreData(int? pageNumber)
        {
            // Without an explicit page number, the next page comes from the paging info of the
            // data loaded so far.
            return JalleNiaServiceClient.Factory.Create().GetMemberFeed(userId, pageNumber ?? this.data.Pages.NextPage);
        }

        protected override IViewHolder CreateViewHolder(View view, Status viewData)
        {
            return new UserStatusViewHolder(Context, viewData);
        }
    }

    public class UserStatusViewHolder : AbstractViewHolder<Status>
    {
        private UserImageView userImageView;
        private UserTextView userNameView;
        private TextView statusTextView;
        private TextView statusAttributesView;

        public UserStatusViewHolder(Activity context, Status data)
            : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            userImageView = view.FindViewById<UserImageView>(Resource.Id.userPictureImageView);
            userNameView = view.FindViewById<UserTextView>(Resource.Id.textViewUserName);
            statusTextView = view.FindViewById<TextView>(Resource.Id.textViewStatusText);
            statusAttributesView = view.FindViewById<TextView>(Resource.Id.textViewStatusAttributes);
        }

        /// <summary>
        /// The attributes line reads like "5 minutes ago, 2 comments".
        /// </summary>
        public override void BindViewData(Status data)
        {
            BindMemberFields(data.Author, userImageView, userNameView);
            // The content is HTML; null becomes empty text and surrounding blanks are trimmed.
            statusTextView.TextFormatted = Html2SpanConverter.FromHtml(Context, data.Content);
            // The plural suffix is empty only for exactly one comment: 1 gives "1 comment", while
            // 0 and 2 give "0 comments" and "2 comments".
            statusAttributesView.Text = string.Format("{0}, {1} comment{2}",
                DateUtils.GetRelativeFormattedTime(data.Date), data.TotalComments, data.TotalComments == 1 ? string.Empty : "s");
        }
    }
}

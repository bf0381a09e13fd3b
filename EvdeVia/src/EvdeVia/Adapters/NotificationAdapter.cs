/*
 * Shows a paged list of notifications. The adapter fetches its data from a new service client on
 * each call: GetNotifications with no page argument for the initial load, and a page number for
 * each further load. Each row gets a NotificationViewHolder. That holder must find its views in
 * InitViewHolder before BindViewData fills in the time, the HTML title, the read or unread style
 * and the sender.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Utils;
using EvdeVia.Views;
using Notification = JalleNia.Mobile.SharedCode.DataContract.Notification;

namespace EvdeVia.Adapters
{
    public class NotificationAdapter : AbstractNorrimexAdapter<Notification>
    {
        public NotificationAdapter(Activity context, NotificationAdapter currentAdapter) : base(context, currentAdapter)
        {

        }

        protected override IViewHolder CreateViewHolder(View view, Notification viewData)
        {
            return new NotificationViewHolder(Context, viewData, view);
        }

        public override int GetResourceLayout(Notification dataItem)
        {
            return Resource.Layout.NotificationListItem;
        }

        protected override PagedData<Notification> InitDataImpl()
        {
            return JalleNiaServiceClient.Factory.Create().GetNotifications();
        }

        /// <summary>
        /// When pageNumber is null, the next page is read from the Pages of the data already
        /// loaded. An earlier load must therefore have set both data and its Pages.
        /// </summary>
        protected override PagedData<Notification> LoadMoreData(int? pageNumber)
        {
            return JalleNiaServiceClient.Factory.Create().GetNotifications(
                pageNumber ?? data.Pages.NextPage);
        }
    }

    public class NotificationViewHolder : AbstractViewHolder<Notification>
    {
        private UserImageView userImageView;
        private UserTextView userTextView;
        private TextView timeStampView;
        private TextView contentView;

        /// <summary>
        /// The view argument is not used here; the views are looked up in InitViewHolder instead.
        /// </summary>
        public NotificationViewHolder(Activity context, Notification data, View view) 
            : base(context, data)
        {

        }

        /// <summary>
        /// The fields stay null until this runs, so it has to come before BindViewData and
        /// MarkAsRead.
        /// </summary>
        public override void InitViewHolder(View view)
        {
            userImageView = view.FindViewById<UserImageView>(Resource.Id.member_pic);
            userTextView = view.FindViewById<UserTextView>(Resource.Id.poster_name);
            timeStampView = view.FindViewById<TextView>(Resource.Id.LastPosterTime);
            contentView = view.FindViewById<TextView>(Resource.Id.text_preview);
        }

        public override void BindViewData(Notification data)
        {
            timeStampView.Text = DateUtils.GetRelativeFormattedTime(data.NotificationDate);
            contentView.TextFormatted = Html2SpanConverter.FromHtml(Context, data.Title);

            // Both branches set a style, so the title always matches the current IsRead value.
            if (data.IsRead)
            {
                contentView.SetTextAppearance(Context, Resource.Style.ForumTopicTitleFontReadable);
            }
            else
            {
                contentView.SetTextAppearance(Context, Resource.Style.ForumTopicTitleFont);
            }

            BindMemberFields(data.Sender, userImageView, userTextView);
        }

        /// <summary>
        /// Only the text style changes here and data.IsRead is left alone. A later BindViewData
        /// with the same data therefore brings back the unread style.
        /// </summary>
        public void MarkAsRead()
        {
            contentView.SetTextAppearance(Context, Resource.Style.ForumTopicTitleFontReadable);
        }
    }
}

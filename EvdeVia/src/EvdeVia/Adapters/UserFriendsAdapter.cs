/*
 * Shows a member's friends, page by page. The adapter fetches them from the service for its
 * userId, first through InitDataImpl and then through LoadMoreData. Each row gets a
 * UserFriendViewHolder that binds the picture, the name and the join date. userId is the adapter's
 * only state of its own and is carried over when the adapter is cloned.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Friends of one member, page by page; a row's id is the friend's member id.
    /// </summary>
    public class UserFriendsAdapter : AbstractNorrimexAdapter<MemberInfo>
    {
        /// <summary>
        /// This is the member whose friends are listed; it is set only in the constructor and by
        /// CloneAdapter.
        /// </summary>
        private int userId;

        public UserFriendsAdapter(Activity context, UserFriendsAdapter currentAdapter, int userId)
            : base(context, currentAdapter)
        {
            this.userId = userId;
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<MemberInfo> newAdapter)
        {
            // The cast expects the new adapter to be a UserFriendsAdapter; copying userId keeps
            // the clone loading the same member's friends.
            base.CloneAdapter(newAdapter);
            ((UserFriendsAdapter)newAdapter).userId = this.userId;
        }

        public override int GetResourceLayout(MemberInfo dataItem)
        {
            return Resource.Layout.UserFriendListItemView;
        }

        protected override PagedData<MemberInfo> InitDataImpl()
        {
            return JalleNiaServiceClient.Factory.Create().GetMemberFriends(userId);
        }

        protected override PagedData<MemberInfo> LoadMoreData(int? pageNumber)
        {
            // A null page number falls back to the next page recorded in the data already loaded,
            // so this relies on an earlier load having set data.Pages.
            return JalleNiaServiceClient.Factory.Create().GetMemberFriends(userId, pageNumber ?? this.data.Pages.NextPage);
        }

        protected override IViewHolder CreateViewHolder(View view, MemberInfo viewData)
        {
            return new UserFriendViewHolder(Context, viewData);
        }
    }

    public class UserFriendViewHolder : AbstractViewHolder<MemberInfo>
    {
        private UserImageView userImageView;
        private UserTextView userNameView;
        private TextView memberSinceView;

        public UserFriendViewHolder(Activity context, MemberInfo data)
            : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            userImageView = view.FindViewById<UserImageView>(Resource.Id.userPictureImageView);
            userNameView = view.FindViewById<UserTextView>(Resource.Id.textViewUserName);
            memberSinceView = view.FindViewById<TextView>(Resource.Id.textViewMemberSinceDate);
        }

        public override void BindViewData(MemberInfo data)
        {
            // The date uses the current culture's month names, e.g. "Member since Mar 05, 2013".
            BindMemberFields(data, userImageView, userNameView);
            // JoinDate is Unix time; 0 means the service did not send it.
            memberSinceView.Text = data.JoinDate > 0
                ? "Member since " + data.JoinDate.FromUnixTime().ToString("MMM dd, yyyy")
                : string.Empty;
        }
    }
}

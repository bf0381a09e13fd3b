/*
 * Fills a member search result row with the member's name and photo, and gives both views the
 * member's Id.
 */
using Android.App;
using Android.Views;

using JalleNia.Mobile.SharedCode.DataContract;

using EvdeVia.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    public class SearchResultMemberViewHolder : AbstractViewHolder<IMember>
    {
        private UserImageView userPhotoView;
        private UserTextView userNameView;

        public SearchResultMemberViewHolder(Activity context, IMember data, View view)
            : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            userPhotoView = view.FindViewById<UserImageView>(Resource.Id.search_result_member_photo);
            userNameView = view.FindViewById<UserTextView>(Resource.Id.TopicNamePost);
        }

        /// <summary>
        /// The same Id goes to the name view and the photo view. BindPhoto then loads data.Photo
        /// into the image.
        /// </summary>
        public override void BindViewData(IMember data)
        {
            userNameView.Text = data.Name;
            userNameView.UserId = data.Id;
            userPhotoView.UserId = data.Id;
            userPhotoView.BindPhoto(Context, data.Photo);
        }
    }
}

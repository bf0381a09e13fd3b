/*
 * Base row holder that extends Java.Lang.Object so it can be stored in an Android view's Tag. It
 * keeps the activity and the data item it was created for. Subclasses find their views in
 * InitViewHolder and fill them in BindViewData, and the untyped overload casts and forwards so the
 * adapter can bind through IViewHolder. BindMemberFields fills an optional photo and name pair
 * from a member header.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Text;
using Java.Lang;

using JalleNia.Mobile.SharedCode.DataContract;
using EvdeVia.Utils;

namespace EvdeVia.Adapters
{
	public abstract class AbstractViewHolder<T> : Java.Lang.Object, IViewHolder<T>
	{
		protected AbstractViewHolder(Activity context, T data)
		{
			this.Context = context;
			this.Data = data;
		}


		#region IViewHolder Members

		public abstract void InitViewHolder(View view);
		public abstract void BindViewData(T data);

		/// <summary>
		/// A value of the wrong type throws InvalidCastException in the cast.
		/// </summary>
		public void BindViewData(object data)
		{
			this.BindViewData((T)data);
		}
		#endregion

		#region members

			protected Activity Context
			{
				get; private set;
			}

			public T Data
			{
				get; private set;
			}

		protected void BindMemberFields(MemberHeader memberHeader, ImageView userImageView, TextView userNameTextView)
		{
			// No header binds the placeholder photo and clears the name and member id that a
			// recycled row may still hold.
			if (memberHeader == null)
			{
				userImageView.BindPhoto(this.Context, null);
				userImageView.SetTag(Resource.Id.MemberIdTagId, null);
				if (userNameTextView != null)
				{
					userNameTextView.Text = string.Empty;
					userNameTextView.SetTag(Resource.Id.MemberIdTagId, null);
				}
			}
			else
			{
			    // With a header, the name is rendered as HTML, and each view present is tagged
			    // with the member id.
			    if (userNameTextView != null)
			    {
			        userNameTextView.TextFormatted = Html.FromHtml(memberHeader.Name);
			        userNameTextView.SetTag(Resource.Id.MemberIdTagId, memberHeader.Id);
			    }
			    if (userImageView != null)
			    {
			        userImageView.SetTag(Resource.Id.MemberIdTagId, memberHeader.Id);
			        userImageView.BindPhoto(this.Context, memberHeader.Photo);
			    }
			}
		}

		#endregion
	}
}

/*
 * Puts a member photo into an ImageView through ImageLoader and falls back to a default avatar
 * when there is no URL, the URL cannot be parsed, or the loader returns nothing yet.
 */
using System;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using Android.App;
using Android.Util;
using Java.Lang;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace EvdeVia.Utils
{
	public static class ImageExt
	{
		/// <summary>
		/// Loaded once, from the resources of whichever activity calls first, and then shared by
		/// every later call.
		/// </summary>
		private static Drawable defaultAvatarDrawable;

		public static void BindPhoto(this ImageView userImageView, Activity context, Photo photo)
		{
			if(defaultAvatarDrawable == null)
				defaultAvatarDrawable = context.Resources.GetDrawable(Resource.Drawable.no_profile_image_happy_large);

			if(photo != null && !string.IsNullOrWhiteSpace(photo.PhotoUrl))
			{
				try
				{
					// The Uri constructor throws on a malformed URL; the catch below logs it and
					// shows the default avatar.
					Uri imageUrl = new Uri(photo.PhotoUrl);
					using (var javaStringImageUrl = new Java.Lang.String(imageUrl.ToString()))
					{
						userImageView.Tag = javaStringImageUrl;
					}

					// A null result is replaced by the default avatar.
					Drawable image = ImageLoader.DefaultRequestImage(imageUrl, new ImageWrapper (userImageView, context), false);
					userImageView.SetImageDrawable(image ?? defaultAvatarDrawable);
				}
				catch(System.Exception exception)
				{
					Log.Error(context.GetType().Name, exception.Message);
					userImageView.SetImageDrawable(defaultAvatarDrawable);
				}
			}
			else
			{
				userImageView.SetImageDrawable(defaultAvatarDrawable);
			}
		}
	}
}

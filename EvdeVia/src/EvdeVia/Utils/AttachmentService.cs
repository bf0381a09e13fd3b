/*
 * Shows a set of attachments as a row of thumbnail ImageViews inside a container. Existing child
 * views are reused in order, new 50dp views are appended when there are more attachments than
 * children, and leftover children are hidden. The Attachment overload loads each scaled image
 * through ImageLoader and, on tap, opens the full image in ImageViewActivity with its URL and
 * size. A content-URI helper looks up a file path through MediaStore, and two nested listeners
 * turn touches into vertical swipe toasts.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.Provider;

using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Activities;
using EvdeVia.Views;
using Uri = Android.Net.Uri;

namespace EvdeVia.Utils
{
	public static class AttachmentService
	{
		/// <summary>
		/// The caller supplies how to draw each item and, optionally, how to build its click
		/// listener, so the reuse logic works for any attachment type.
		/// </summary>
		public static void SetAttachments2View<T>(Context context, IEnumerable<T> attachments, ViewGroup containerView, Func<T, View.IOnClickListener> createOnClickListener, Action<T, ImageView> setImageAction)
		{
			// The child count is read once before the loop, so views appended during this pass are
			// not reused in it. Example: 3 children and 5 attachments reuse children 0 to 2 and
			// append two views; 3 children and 1 attachment reuse child 0 and hide children 1 and
			// 2.
			var containerViewChildCount = containerView.ChildCount;
			var counter = 0;

			foreach (var attachment in attachments)
			{
				counter++;

				if (counter > containerViewChildCount)
				{
					AddAttachment2View(attachment, context, containerView, createOnClickListener, setImageAction);
				}
				else
				{
					// Every existing child must be an ImageView, or this cast throws.
					var imageView = (ImageView) containerView.GetChildAt(counter - 1);

					imageView.Visibility = ViewStates.Visible;

					setImageAction(attachment, imageView);

					// With no listener factory, a reused view keeps the listener it had from its
					// earlier use.
					if (createOnClickListener != null)
						imageView.SetOnClickListener(createOnClickListener(attachment));

				}
			}

			// Children beyond the attachment count are hidden rather than removed, so a later call
			// can reuse them.
			if (counter < containerViewChildCount)
			{
				for (var i = counter; i < containerViewChildCount; i++)
				{
					var imageView = containerView.GetChildAt(i);
					imageView.Visibility = ViewStates.Gone;
				}
			}
		}

		public static void AddAttachment2View<T>(T data, Context context, ViewGroup containerView, Func<T, View.IOnClickListener> onClickListener, Action<T, ImageView> setImageAction)
		{
			var imageView = new ImageView (context);
			imageView.SetPadding (5, 5, 5, 5);
			imageView.Clickable = true;
			imageView.SetScaleType (ImageView.ScaleType.CenterCrop);
			if (onClickListener != null)
				imageView.SetOnClickListener(onClickListener(data));
			setImageAction(data, imageView);
			
			// Each new thumbnail is a 50dp square, converted to pixels for the current screen
			// density.
			containerView.AddView (imageView, context.Dp2Px(50), context.Dp2Px(50));
		}
		
		public static void SetAttachments2View(Context context, IEnumerable<Attachment> attachments, ViewGroup containerView)
		{
			SetAttachments2View(context,
				attachments,
				containerView,
				attachment => new AttachmentPreviewClickListener(context, attachment.Width, attachment.Height, attachment.Url),
				(attachment, imageView) =>
				{
					// The view's Tag is set to the scaled URL as a Java string before the load
					// request is made.
					using (var imageUrl = new Java.Lang.String(attachment.ScaledUrl))
					{
						imageView.Tag = imageUrl;
					}

					// The image is requested without the cache; a null result shows the system
					// gallery icon. The context must be an Activity for this cast.
					Drawable image = ImageLoader.DefaultRequestImage(new System.Uri(attachment.ScaledUrl), new ImageWrapper(imageView, (Android.App.Activity) context), fromCache: false);
					imageView.SetImageDrawable(image ?? context.Resources.GetDrawable(global::Android.Resource.Drawable.IcMenuGallery));
				});
		}

		/// <summary>
		/// Returns the Data column of the first row for the URI, or null when the query returns no
		/// cursor or no rows.
		/// </summary>
		public static string GetRealPathFromUri(this Context context, Uri contentUri)
		{
			var projection = new [] { MediaStore.MediaColumns.Data};
			var resolver = context.ContentResolver;
			var cursor = resolver.Query(contentUri, projection, null, null, null);
			if (cursor != null && cursor.Count > 0)
			{
				cursor.MoveToFirst();
				var column = cursor.GetColumnIndex(MediaStore.MediaColumns.Data);
				return cursor.GetString(column);
			}
			return null;
		}

		/// <summary>
		/// Passes every touch on the view to the wrapped GestureDetector and reports whatever it
		/// returns.
		/// </summary>
		class TouchListener : Java.Lang.Object, View.IOnTouchListener
		{
			private readonly GestureDetector gestureDetector;

			public TouchListener (GestureDetector gestureDetector)
			{
				this.gestureDetector = gestureDetector;
			}

			public bool OnTouch (View v, MotionEvent e)
			{
				return this.gestureDetector.OnTouchEvent (e);
			}
		}

		/// <summary>
		/// Detects vertical flings only. Example: a start at y=500, an end at y=350 and a vertical
		/// speed of 800 move 150 &gt; 120 upward faster than 200, so "Up Swipe" is shown; any
		/// horizontal drift above 250 px ignores the fling.
		/// </summary>
		class FlingGestureListener : GestureDetector.SimpleOnGestureListener
		{
			private readonly Context context;
			
			private const int SWIPE_MIN_DISTANCE = 120;
			private const int SWIPE_MAX_OFF_PATH = 250;
			private const int SWIPE_THRESHOLD_VELOCITY = 200;

			public FlingGestureListener (Context context)
			{
				this.context = context;
			}

			public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
			{
				
				try {
					if (Math.Abs(e1.GetX() - e2.GetX()) > SWIPE_MAX_OFF_PATH)
						return false;
					
					if(e1.GetY() - e2.GetY() > SWIPE_MIN_DISTANCE && Math.Abs(velocityY) > SWIPE_THRESHOLD_VELOCITY) {
						Toast.MakeText(context, "Up Swipe", ToastLength.Short).Show();
					}  else if (e2.GetY() - e1.GetY() > SWIPE_MIN_DISTANCE && Math.Abs(velocityY) > SWIPE_THRESHOLD_VELOCITY) {
						Toast.MakeText(context, "Down Swipe", ToastLength.Short).Show();
					}
				} catch (Exception) {
					// nothing
				}
				// Returns false in every case, so the fling is never reported as consumed.
				return false;
			}
          
			/// <summary>
			/// Returning true from OnDown lets the detector go on to receive the rest of the
			/// gesture, including the fling.
			/// </summary>
			public override bool OnDown(MotionEvent e)
			{
				return true;
			}
		}
		
		/// <summary>
		/// Opens the full-size image; the URL and pixel size travel as the "ImageUrl", "Width" and
		/// "Height" intent extras.
		/// </summary>
		class AttachmentPreviewClickListener : Java.Lang.Object, View.IOnClickListener
		{
			private readonly int width;
			private readonly int height;
			private readonly string url;
			private readonly Context context;

			public AttachmentPreviewClickListener(Context context, int width, int height, string url)
			{
				this.context = context;
				this.width = width;
				this.height = height;
				this.url = url;
			}

			public void OnClick(View v)
			{
				var intent = new Intent(context, typeof(ImageViewActivity));
				intent.PutExtra("ImageUrl", url);
				intent.PutExtra("Width", width);
				intent.PutExtra("Height", height);
				 
				context.StartActivity(intent);
			}
		}
	}
}

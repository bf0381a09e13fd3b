// Stand-in for Android.Widget's layouts and simple views (LinearLayout, RadioGroup, RelativeLayout, scroll views, ImageView, ProgressBar, ViewStub).
using System;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }

		public Orientation Orientation { get; set; }

		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
		}
	}

	public class RadioGroup : LinearLayout
	{
		public RadioGroup (Context context) : base (context) { }

		public int CheckedRadioButtonId {
			get {
				for (int i = 0; i < ChildCount; i++) {
					var button = GetChildAt (i) as RadioButton;
					if (button != null && button.Checked)
						return button.Id;
				}
				return -1;
			}
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout () { }
		protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView (Context context) : base (context) { }
	}

	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context context) : base (context) { }
	}

	public class ProgressBar : View
	{
		public ProgressBar (Context context) : base (context) { }
	}

	public class ViewStub : View
	{
		public ViewStub (Context context) : base (context) { Visibility = ViewStates.Gone; }

		public int LayoutResource { get; set; }

		// Replaces itself in its parent with the inflated layout, which takes its layout parameters.
		public virtual View Inflate ()
		{
			ViewGroup parent = Parent;
			if (parent == null)
				throw new InvalidOperationException ("ViewStub must have a non-null ViewGroup viewParent");
			View view = LayoutInflater.From (Context).Inflate (LayoutResource, parent, false);
			int index = parent.IndexOfChild (this);
			parent.RemoveView (this);
			view.LayoutParameters = LayoutParameters;
			parent.AddView (view, index);
			return view;
		}
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ImageView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Drawable Drawable { get; private set; }
		public int ImageResource { get; private set; }
		public Android.Net.Uri ImageUri { get; private set; }
		public Matrix ImageMatrix { get; set; }
		public ScaleType CurrentScaleType { get; private set; }

		public void SetImageDrawable (Drawable drawable)
		{
			Drawable = drawable;
			ImageResource = 0;
			ImageUri = null;
		}

		public void SetImageResource (int resId)
		{
			ImageResource = resId;
			Drawable = resId == 0 ? null : Drawable.FromResource (resId);
			ImageUri = null;
		}

		/// <summary>
		/// This only records the URI and clears Drawable, whereas Android loads the image at the
		/// URI into a drawable.
		/// </summary>
		public void SetImageURI (Android.Net.Uri uri)
		{
			ImageUri = uri;
			Drawable = null;
			ImageResource = 0;
		}

		public void SetScaleType (ScaleType scaleType)
		{
			CurrentScaleType = scaleType;
		}

		internal override void DumpState (StringBuilder sb)
		{
			var bitmap = Drawable as BitmapDrawable;
			string source = ImageUri != null ? ImageUri.ToString () : bitmap != null ? bitmap.Source : Drawable != null ? Drawable.GetType ().Name : null;
			if (source != null)
				sb.Append (" image=").Append (source);
		}

		/// <summary>
		/// Only CenterCrop and Matrix exist here, while Android's ScaleType has eight values.
		/// </summary>
		public sealed class ScaleType : Java.Lang.Object
		{
			public static ScaleType CenterCrop { get; } = new ScaleType ();
			public static ScaleType Matrix { get; } = new ScaleType ();
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context) { }
	}
}

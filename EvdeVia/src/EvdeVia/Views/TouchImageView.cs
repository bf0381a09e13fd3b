/*
 * An ImageView that fits its drawable inside the view, then lets the user pinch-zoom between 1x
 * and a maximum scale and drag the image once it is larger than the view. Every touch goes first
 * to a ScaleGestureDetector, whose listener changes saveScale and scales the shared matrix;
 * single-finger moves translate the same matrix. After every change FixTrans clamps the
 * translation so the image cannot be pulled off the view. OnMeasure records the view size and sets
 * the fit-to-screen matrix along with origWidth and origHeight, which all later scale and drag
 * math depends on.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace EvdeVia.Views
{
	public class TouchImageView : Android.Widget.ImageView, View.IOnTouchListener
	{
		private const int None = 0;
		private const int DRAG = 1;
		private const int Zoom = 2;
		/// <summary>
		/// Unlike the three mode values above it, CLICK is used as a pixel threshold for telling a
		/// tap from a drag.
		/// </summary>
		private const int CLICK = 3;

		private readonly PointF last = new PointF();
		private readonly PointF start = new PointF();
		/// <summary>
		/// Scratch buffer for the matrix's nine values, filled by FixTrans.
		/// </summary>
		private float[] m;

		private float maxScale = 3f;
		private const float MinScale = 1f;
		/// <summary>
		/// Current zoom relative to the fitted size, kept between MinScale and maxScale.
		/// </summary>
		private float saveScale = 1f;
		protected float origWidth;
		/// <summary>
		/// origWidth and origHeight are the image's on-screen size at scale 1, after fitting.
		/// </summary>
		protected float origHeight;
		private int oldMeasuredHeight;

		private int viewWidth;
		private int viewHeight;

		private ScaleGestureDetector mScaleDetector;

		private Matrix matrix;

		private int mode;

		public TouchImageView(Context context) : base(context)
		{
			SharedConstructing (context);
		}

		public TouchImageView (Context context, IAttributeSet attrs) : base(context, attrs)
		{
			SharedConstructing (context);
		}

		public bool OnTouch(Android.Views.View v, MotionEvent e)
		{
			// The scale detector sees each event first and may switch mode to Zoom, so a Move
			// during a pinch does not also drag.
			this.mScaleDetector.OnTouchEvent(e);

			PointF curr = new PointF(e.GetX(), e.GetY());


			switch(e.Action)
			{
				case MotionEventActions.Down:
					this.last.Set(curr);
					this.start.Set(this.last);
					this.mode = DRAG;
					break;

				case MotionEventActions.Move:
					if(this.mode == DRAG)
					{
						float deltaX = curr.X - this.last.X;
						float deltaY = curr.Y - this.last.Y;
						// Movement is dropped on any axis where the scaled image still fits inside
						// the view.
						float fixTransX = this.getFixDragTrans(deltaX, this.viewWidth, this.origWidth * this.saveScale);
						float fixTransY = this.getFixDragTrans(deltaY, this.viewHeight, this.origHeight * this.saveScale);
						this.matrix.PostTranslate(fixTransX, fixTransY);
						this.FixTrans();
						this.last.Set(curr.X, curr.Y);
					}
					break;

				case MotionEventActions.Up:
					this.mode = None;
					// A touch counts as a click only if it ends less than 3 px from its start on
					// both axes; moves of 2 px and 1 px, for example, call PerformClick.
					int xDiff = (int) Math.Abs(curr.X - this.start.X);
					int yDiff = (int) Math.Abs(curr.Y - this.start.Y);
					if(xDiff < CLICK && yDiff < CLICK)
					{
						this.PerformClick();
					}
					break;

				// Lifting one finger of a pinch ends both zoom and drag until the next Down.
				case MotionEventActions.PointerUp:
					this.mode = None;
					break;
			}

			this.ImageMatrix = this.matrix;
			this.Invalidate();
			return true; // indicate event was handled
		}

		private void SharedConstructing(Context context)
		{
			base.Clickable = true;

			this.mScaleDetector = new ScaleGestureDetector(context, new ScaleListener (this));
			this.matrix = new Matrix();
			this.m = new float[9];
			this.ImageMatrix = this.matrix;
			// Matrix scale type is needed for ImageMatrix to control how the drawable is drawn.
			this.SetScaleType(Android.Widget.ImageView.ScaleType.Matrix);
			this.SetOnTouchListener (this);
		}

		public void SetMaxZoom(float x)
		{
			this.maxScale = x;
		}

		class ScaleListener : ScaleGestureDetector.SimpleOnScaleGestureListener
		{
			private readonly TouchImageView imageView;

			public ScaleListener (TouchImageView imageView)
			{
				this.imageView = imageView;
			}

			public override bool OnScaleBegin(ScaleGestureDetector detector)
			{
				this.imageView.mode = Zoom;
				return true;
			}

			public override bool OnScale(ScaleGestureDetector detector)
			{
				float mScaleFactor = detector.ScaleFactor;
				float origScale = this.imageView.saveScale;
				// Example: with saveScale 2.5 and a factor of 1.5 the result 3.75 exceeds a max of
				// 3, so saveScale becomes 3 and the factor becomes 3 / 2.5 = 1.2, just enough to
				// reach the limit.
				this.imageView.saveScale *= mScaleFactor;
				if(this.imageView.saveScale > this.imageView.maxScale)
				{
					this.imageView.saveScale = this.imageView.maxScale;
					mScaleFactor = this.imageView.maxScale / origScale;
				}
				else if(this.imageView.saveScale < MinScale)
				{
					this.imageView.saveScale = MinScale;
					mScaleFactor = MinScale / origScale;
				}

				// While the scaled image fits the view in either dimension it zooms about the
				// view's centre; once it overflows both, it zooms about the point between the
				// fingers.
				if(this.imageView.origWidth * this.imageView.saveScale <= this.imageView.viewWidth || this.imageView.origHeight * this.imageView.saveScale <= this.imageView.viewHeight)
				{
					this.imageView.matrix.PostScale(mScaleFactor, mScaleFactor, this.imageView.viewWidth / 2, this.imageView.viewHeight / 2);
				}
				else
				{
					this.imageView.matrix.PostScale(mScaleFactor, mScaleFactor, detector.FocusX, detector.FocusY);
				}

				this.imageView.FixTrans();
				return true;
			}
		}

		/// <summary>
		/// Reads the current translation and moves the image back by however far it lies outside
		/// the allowed range on each axis.
		/// </summary>
		void FixTrans()
		{
			this.matrix.GetValues(this.m);
			float transX = this.m[Matrix.MtransX];
			float transY = this.m[Matrix.MtransY];

			float fixTransX = this.getFixTrans(transX, this.viewWidth, this.origWidth * this.saveScale);
			float fixTransY = this.getFixTrans(transY, this.viewHeight, this.origHeight * this.saveScale);

			if(fixTransX != 0 || fixTransY != 0)
				this.matrix.PostTranslate(fixTransX, fixTransY);
		}

		/// <summary>
		/// Returns the correction to add to trans. Example: view 1000 and content 1500 allow
		/// -500..0, so trans 100 returns -100 and trans -600 returns 100; content 800 in a view of
		/// 1000 allows 0..200.
		/// </summary>
		float getFixTrans(float trans, float viewSize, float contentSize)
		{
			float minTrans;
			float maxTrans;

			if(contentSize <= viewSize)
			{
				minTrans = 0.0f;
				maxTrans = viewSize - contentSize;

			}
			else
			{
				minTrans = viewSize - contentSize;
				maxTrans = 0;

			}

			if(trans < minTrans)
				return -trans + minTrans;

			if(trans > maxTrans)
				return -trans + maxTrans;

			return 0;
		}

		float getFixDragTrans(float delta, float viewSize, float contentSize)
		{
			if(contentSize <= viewSize)
			{
				return 0;

			}
			return delta;
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			// The view size comes from the measure specs and is used by all later clamping.
			this.viewWidth = MeasureSpec.GetSize(widthMeasureSpec);
			this.viewHeight = MeasureSpec.GetSize(heightMeasureSpec);

			//
			// Rescales image on rotation
			//
			if(this.oldMeasuredHeight == this.viewWidth && this.oldMeasuredHeight == this.viewHeight || this.viewWidth == 0 || this.viewHeight == 0)
				return;
			this.oldMeasuredHeight = this.viewHeight;

			// The image is refitted only when it is not zoomed; a zoomed image just has its
			// translation clamped below.
			if(this.saveScale == 1)
			{
				//Fit to screen.
				float scale;

				var drawable = this.Drawable;
				if(drawable == null || drawable.IntrinsicWidth == 0 || drawable.IntrinsicHeight == 0)
					return;
				int bmWidth = drawable.IntrinsicWidth;
				int bmHeight = drawable.IntrinsicHeight;

				Log.Debug("bmSize", "bmWidth: " + bmWidth + " bmHeight : " + bmHeight);

				// Example: a 1080x1920 view and a 2000x1000 bitmap give scaleX 0.54 and scaleY
				// 1.92, so scale 0.54 makes the image 1080x540, with 690 px of space above and
				// below it and none at the sides.
				float scaleX = (float) this.viewWidth / bmWidth;
				float scaleY = (float) this.viewHeight / bmHeight;
				scale = Math.Min(scaleX, scaleY);
				this.matrix.SetScale(scale, scale);

				// Center the image
				float redundantYSpace = this.viewHeight - scale * bmHeight;
				float redundantXSpace = this.viewWidth - scale * bmWidth;
				redundantYSpace /= 2;
				redundantXSpace /= 2;

				this.matrix.PostTranslate(redundantXSpace, redundantYSpace);

				// With the example above, origWidth is 1080 and origHeight is 540, the fitted
				// image size.
				this.origWidth = this.viewWidth - 2 * redundantXSpace;
				this.origHeight = this.viewHeight - 2 * redundantYSpace;
				this.ImageMatrix = this.matrix;
			}
			// Runs after any remeasure so the current translation stays within the new view
			// bounds.
			this.FixTrans();
		}
	}
}

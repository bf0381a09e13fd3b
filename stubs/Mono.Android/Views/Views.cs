// Stand-in for Android.Views (menus, events, gestures, display) and Android.Views.InputMethods.ImeAction.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Flags]
	public enum GravityFlags
	{
		Right = 0x05,
		CenterVertical = 0x10,
	}

	public interface IContextMenuContextMenuInfo : IJavaObject
	{
	}

	public interface IMenuItem : IJavaObject
	{
		int GroupId { get; }
		int ItemId { get; }
		IContextMenuContextMenuInfo MenuInfo { get; }
	}

	public interface IContextMenu : IJavaObject
	{
		IMenuItem Add (int groupId, int itemId, int order, string title);
	}

	public class Display : Java.Lang.Object
	{
		/// <summary>
		/// The size is fixed at 480 by 800 unless code in this assembly sets it, whereas a real
		/// Display reports the device's screen size.
		/// </summary>
		public int Width { get; internal set; } = 480;
		public int Height { get; internal set; } = 800;

		public void GetSize (Point outSize)
		{
			outSize.X = Width;
			outSize.Y = Height;
		}
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent (KeyEventActions action)
		{
			Action = action;
		}

		public KeyEventActions Action { get; private set; }
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		PointerUp = 6,
	}

	public class MotionEvent : Java.Lang.Object
	{
		readonly float x, y;

		public MotionEvent (MotionEventActions action, float x, float y)
		{
			Action = action;
			this.x = x;
			this.y = y;
		}

		public MotionEventActions Action { get; private set; }

		public float GetX ()
		{
			return x;
		}

		public float GetY ()
		{
			return y;
		}
	}

	public class GestureDetector : Java.Lang.Object
	{
		/// <summary>
		/// Always returns false and never inspects the event or calls a listener, whereas Android's
		/// GestureDetector detects taps and flings and reports them to its listener.
		/// </summary>
		public virtual bool OnTouchEvent (MotionEvent e)
		{
			return false;
		}

		public class SimpleOnGestureListener : Java.Lang.Object
		{
			public virtual bool OnDown (MotionEvent e)
			{
				return false;
			}

			public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
			{
				return false;
			}
		}
	}

	public class ScaleGestureDetector : Java.Lang.Object
	{
		/// <summary>
		/// The context and listener are ignored, so OnScale is never called here, whereas Android's
		/// detector calls its listener as pinch gestures arrive.
		/// </summary>
		public ScaleGestureDetector (Context context, IOnScaleGestureListener listener)
		{
		}

		public float FocusX { get; internal set; }
		public float FocusY { get; internal set; }
		public float ScaleFactor { get; internal set; } = 1f;

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			return false;
		}

		public interface IOnScaleGestureListener : IJavaObject
		{
		}

		public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
		{
			public virtual bool OnScale (ScaleGestureDetector detector)
			{
				return false;
			}

			public virtual bool OnScaleBegin (ScaleGestureDetector detector)
			{
				return true;
			}
		}
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction
	{
		Done = 6,
	}
}

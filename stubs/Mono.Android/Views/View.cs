// Stand-in for Android.Views.View and ViewGroup (+ LayoutParams): views keep their state, children and listeners.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public class View : Java.Lang.Object
	{
		readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object> ();

		protected View ()
		{
		}

		public View (Context context)
		{
			Context = context;
		}

		/// <summary>
		/// The attributes are ignored here, unlike Android, whose View constructor reads the
		/// standard attributes such as id, padding and background from them.
		/// </summary>
		public View (Context context, IAttributeSet attrs) : this (context)
		{
		}

		public View (Context context, IAttributeSet attrs, int defStyle) : this (context)
		{
		}

		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public Context Context { get; internal set; }
		public ViewGroup Parent { get; internal set; }
		public bool Clickable { get; set; }
		public bool Enabled { get; set; } = true;
		public int Id { get; set; } = -1;
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public object Tag { get; set; }
		public int Top { get; internal set; }
		public ViewStates Visibility { get; set; }
		public Color BackgroundColor { get; private set; }
		public int BackgroundResource { get; private set; }
		public IOnClickListener OnClickListener { get; private set; }
		public IOnTouchListener OnTouchListener { get; private set; }
		public IOnCreateContextMenuListener OnCreateContextMenuListener { get; private set; }

		// Set by the menu side: makes an empty context menu whose items carry the info, and keeps it as the open one.
		internal static Func<IContextMenuContextMenuInfo, IContextMenu> ContextMenuFactory;

		EventHandler click;
		// As on a phone, a view with a click handler is clickable, so a tap reaches it and not its list row.
		public event EventHandler Click {
			add { click += value; Clickable = true; }
			remove { click -= value; }
		}

		public View FindViewById (int id)
		{
			return id == -1 ? null : FindViewTraversal (id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return FindViewById (id) as T;
		}

		internal virtual View FindViewTraversal (int id)
		{
			return Id == id ? this : null;
		}

		public Java.Lang.Object GetTag (int key)
		{
			Java.Lang.Object value;
			return keyedTags.TryGetValue (key, out value) ? value : null;
		}

		public void SetTag (int key, Java.Lang.Object tag)
		{
			keyedTags [key] = tag;
		}

		/// <summary>
		/// This is a no-op here, unlike Android, which schedules the view to be redrawn.
		/// </summary>
		public virtual void Invalidate ()
		{
		}

		/// <summary>
		/// The body is empty here, so no measured size is set, unlike Android, whose default sets
		/// the measured dimensions from the spec and the minimum size.
		/// </summary>
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
		}


		public virtual bool PerformClick ()
		{
			if (OnClickListener == null && click == null)
				return false;
			if (OnClickListener != null)
				OnClickListener.OnClick (this);
			if (click != null)
				click (this, EventArgs.Empty);
			return true;
		}

		public bool Post (Action action)
		{
			Android.App.Host.Post (action);
			return true;
		}


		public void SetOnCreateContextMenuListener (IOnCreateContextMenuListener l)
		{
			OnCreateContextMenuListener = l;
		}

		// Long-press: the nearest view (this or an ancestor) with a context-menu listener builds the menu.
		internal bool ShowContextMenu (IContextMenuContextMenuInfo info)
		{
			View owner = this;
			while (owner != null && owner.OnCreateContextMenuListener == null)
				owner = owner.Parent;
			if (owner == null || ContextMenuFactory == null)
				return false;
			IContextMenu menu = ContextMenuFactory (info);
			owner.OnCreateContextMenuListener.OnCreateContextMenu (menu, owner, info);
			return true;
		}

		// One line per visible view for the device's screen; children indented below.
		internal string Dump ()
		{
			var sb = new StringBuilder ();
			Dump (sb, 0, null);
			return sb.ToString ();
		}

		internal virtual void Dump (StringBuilder sb, int depth, string prefix)
		{
			if (Visibility != ViewStates.Visible)
				return;
			sb.Append (' ', depth * 2).Append (prefix).Append (GetType ().Name);
			string name = Id == 0 || Id == -1 ? null : ResourceTable.GetName (Id);
			if (name != null)
				sb.Append (" #").Append (name);
			if (!Enabled)
				sb.Append (" [disabled]");
			if (BackgroundResource != 0)
				sb.Append (" bg=@drawable/").Append (ResourceTable.GetName (BackgroundResource));
			DumpState (sb);
			sb.Append ('\n');
		}

		internal virtual void DumpState (StringBuilder sb)
		{
		}

		internal static string Quote (string text)
		{
			text = (text ?? "").Replace ("\r", "").Replace ("\n", " / ");
			return "\"" + (text.Length > 160 ? text.Substring (0, 157) + "..." : text) + "\"";
		}

		public virtual void SetBackgroundColor (Color color)
		{
			BackgroundColor = color;
			BackgroundResource = 0;
		}

		public virtual void SetBackgroundResource (int resid)
		{
			BackgroundResource = resid;
		}

		public void SetOnClickListener (IOnClickListener l)
		{
			OnClickListener = l;
			Clickable = true;
		}

		public void SetOnTouchListener (IOnTouchListener l)
		{
			OnTouchListener = l;
		}

		/// <summary>
		/// Padding is discarded here, unlike Android, which stores it and requests a new layout.
		/// </summary>
		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
		}

		public interface IOnClickListener : IJavaObject
		{
			void OnClick (View v);
		}

		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}

		public interface IOnCreateContextMenuListener : IJavaObject
		{
			void OnCreateContextMenu (IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo);
		}


		// android:onClick="Name": calls the public method Name(View) of the view's Context; as on Android, only one
		// that Java sees, i.e. one marked [Java.Interop.Export].
		internal sealed class DeclaredClickListener : Java.Lang.Object, IOnClickListener
		{
			readonly string method;

			public DeclaredClickListener (string method)
			{
				this.method = method;
			}

			public void OnClick (View v)
			{
				var m = v.Context == null ? null : v.Context.GetType ().GetMethod (method, new[] { typeof (View) });
				if (m == null || !m.IsDefined (typeof (Java.Interop.ExportAttribute), true))
					throw new InvalidOperationException ("Could not find a method " + method + "(View) in the activity " + (v.Context == null ? "(none)" : v.Context.GetType ().Name) + " for onClick handler");
				try {
					m.Invoke (v.Context, new object[] { v });
				} catch (System.Reflection.TargetInvocationException e) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				}
			}
		}

		public static class MeasureSpec
		{
			public static int GetSize (int measureSpec)
			{
				return measureSpec & 0x3fffffff;
			}
		}

		public class BaseSavedState : Java.Lang.Object
		{
		}
	}

	public abstract class ViewGroup : View
	{
		readonly List<View> children = new List<View> ();

		protected ViewGroup ()
		{
		}

		protected ViewGroup (Context context) : base (context)
		{
		}

		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public int ChildCount {
			get { return children.Count; }
		}

		public View GetChildAt (int index)
		{
			return index >= 0 && index < children.Count ? children [index] : null;
		}

		public virtual void AddView (View child)
		{
			AddView (child, -1);
		}

		public virtual void AddView (View child, int index)
		{
			// A child that already has a parent is moved here, unlike Android, which throws
			// IllegalStateException and asks you to remove the child from its parent first.
			if (child.Parent != null)
				child.Parent.RemoveView (child);
			child.Parent = this;
			// An index past the end appends the child here, unlike Android, which throws
			// IndexOutOfBoundsException for it.
			children.Insert (index < 0 || index > children.Count ? children.Count : index, child);
		}

		public int IndexOfChild (View child)
		{
			return children.IndexOf (child);
		}

		public void AddView (View child, int width, int height)
		{
			child.LayoutParameters = new LayoutParams (width, height);
			AddView (child);
		}

		public virtual void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		public virtual void RemoveAllViews ()
		{
			while (children.Count > 0)
				RemoveView (children [children.Count - 1]);
		}

		internal override void Dump (StringBuilder sb, int depth, string prefix)
		{
			if (Visibility != ViewStates.Visible)
				return;
			// Anonymous plain layouts add no line of their own; their children take their place.
			bool line = Id > 0 || prefix != null || !(GetType () == typeof (Android.Widget.LinearLayout) || GetType () == typeof (Android.Widget.FrameLayout) || GetType () == typeof (Android.Widget.RelativeLayout));
			if (line)
				base.Dump (sb, depth, prefix);
			DumpChildren (sb, line ? depth + 1 : depth);
		}

		internal virtual void DumpChildren (StringBuilder sb, int depth)
		{
			foreach (View child in children.ToArray ())
				child.Dump (sb, depth, null);
		}

		internal override View FindViewTraversal (int id)
		{
			if (Id == id)
				return this;
			foreach (View child in children) {
				View found = child.FindViewTraversal (id);
				if (found != null)
					return found;
			}
			return null;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1;
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public LayoutParams (LayoutParams source) : this (source.Width, source.Height)
			{
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height)
			{
			}

			public MarginLayoutParams (LayoutParams source) : base (source)
			{
			}

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
		}
	}
}

// Stand-in for Android.Widget's adapters and adapter views (BaseAdapter, ArrayAdapter, AdapterView, AbsListView, ListView, GridView, Spinner).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public interface IListAdapter : IJavaObject
	{
		int Count { get; }
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
	}

	public interface ISpinnerAdapter : IJavaObject
	{
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		public abstract int Count { get; }

		public virtual bool HasStableIds {
			get { return false; }
		}

		public virtual int ViewTypeCount {
			get { return 1; }
		}

		public abstract long GetItemId (int position);

		public virtual int GetItemViewType (int position)
		{
			return 0;
		}

		public abstract View GetView (int position, View convertView, ViewGroup parent);

		// The adapter views showing this adapter: they lay out their rows again on a change.
		internal event Action Changed;

		public virtual void NotifyDataSetChanged ()
		{
			var changed = Changed;
			if (changed != null)
				changed ();
		}

		/// <summary>
		/// Here it only raises the same change as NotifyDataSetChanged, whereas Android tells
		/// observers the data is no longer valid, which is a different notification.
		/// </summary>
		public virtual void NotifyDataSetInvalidated ()
		{
			NotifyDataSetChanged ();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }
	}

	public class ArrayAdapter : BaseAdapter
	{
		readonly IList objects;
		readonly Context context;
		readonly int resource;

		public ArrayAdapter (Context context, int textViewResourceId, IList objects)
		{
			this.context = context;
			this.resource = textViewResourceId;
			this.objects = objects;
		}

		public override int Count {
			get { return objects.Count; }
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = (TextView) (convertView ?? LayoutInflater.From (context).Inflate (resource, parent, false));
			object item = objects [position];
			view.Text = item == null ? "" : item.ToString ();
			return view;
		}
	}

	/// <summary>
	/// This enum has no members here, unlike Android, whose scroll states are Idle, TouchScroll and
	/// Fling. OnScrollStateChanged is never called in this stub.
	/// </summary>
	public enum ScrollState
	{
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView (Context context) : base (context) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public IOnItemClickListener OnItemClickListener { get; set; }
		public int SelectedItemPosition { get; set; } = -1;

		public interface IOnItemClickListener : IJavaObject
		{
			void OnItemClick (AdapterView parent, View view, int position, long id);
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; private set; }
			public View View { get; private set; }
			public int Position { get; private set; }
			public long Id { get; private set; }
		}

		public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
		{
			public AdapterContextMenuInfo (View targetView, int position, long id)
			{
				TargetView = targetView;
				Position = position;
				Id = id;
			}

			public View TargetView { get; set; }
			public int Position { get; set; }
			public long Id { get; set; }
		}

		// The row position of a row view or of any view inside it; -1 if none.
		public int GetPositionForView (View view)
		{
			while (view != null && view.Parent != this)
				view = view.Parent;
			return view == null ? -1 : PositionOf (view);
		}

		internal virtual int PositionOf (View row)
		{
			return -1;
		}

		public virtual bool PerformItemClick (View view, int position, long id)
		{
			if (OnItemClickListener == null && ItemClick == null)
				return false;
			if (OnItemClickListener != null)
				OnItemClickListener.OnItemClick (this, view, position, id);
			if (ItemClick != null)
				ItemClick (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}
	}

	public abstract class AbsListView : AdapterView
	{
		/// <summary>
		/// Each row sits 100 units below the previous one whatever its content, whereas Android
		/// measures every row's height.
		/// </summary>
		const int RowHeight = 100;

		IListAdapter adapter;
		bool layoutPending;
		readonly Dictionary<View, int> rowTypes = new Dictionary<View, int> ();
		internal readonly List<View> Headers = new List<View> ();
		internal readonly List<View> Footers = new List<View> ();

		protected AbsListView (Context context) : base (context) { }

		public virtual IListAdapter Adapter {
			get { return adapter; }
			set {
				var old = adapter as BaseAdapter;
				if (old != null)
					old.Changed -= RequestLayout;
				adapter = value;
				var added = value as BaseAdapter;
				if (added != null)
					added.Changed += RequestLayout;
				FirstVisiblePosition = 0;
				rowTypes.Clear ();
				RequestLayout ();
			}
		}

		public IOnScrollListener OnScrollListener { get; private set; }

		// The "screen" shows this many rows (headers and footers included) from FirstVisiblePosition on.
		internal int VisibleRowCount { get; set; } = 10;
		public int FirstVisiblePosition { get; private set; }

		internal int TotalCount {
			get { return Headers.Count + (adapter == null ? 0 : adapter.Count) + Footers.Count; }
		}

		// AdapterView.getCount: the rows, headers and footers included, once an adapter is set.
		public int Count {
			get { return adapter == null ? 0 : TotalCount; }
		}

		public void SetOnScrollListener (IOnScrollListener l)
		{
			OnScrollListener = l;
			FireScroll ();
		}

		public virtual void SetSelection (int position)
		{
			SelectedItemPosition = position;
			FirstVisiblePosition = position;
			RequestLayout ();
		}

		/// <summary>
		/// The list jumps to the new window on the next layout without any animation, whereas
		/// Android scrolls there smoothly over time.
		/// </summary>
		public virtual void SmoothScrollToPosition (int position)
		{
			if (position < FirstVisiblePosition)
				FirstVisiblePosition = position;
			else if (position >= FirstVisiblePosition + VisibleRowCount)
				FirstVisiblePosition = position - VisibleRowCount + 1;
			RequestLayout ();
		}

		public void RequestLayout ()
		{
			if (layoutPending)
				return;
			layoutPending = true;
			Android.App.Host.Post (() => {
				if (layoutPending)
					Layout ();
			});
		}

		// Builds the visible rows: headers, adapter rows (GetView, recycling old rows by view type), footers.
		internal void Layout ()
		{
			layoutPending = false;
			int headers = Headers.Count, count = adapter == null ? 0 : adapter.Count, total = TotalCount;
			FirstVisiblePosition = Math.Max (0, Math.Min (FirstVisiblePosition, total - VisibleRowCount));
			var scrap = new Dictionary<int, Stack<View>> ();
			for (int i = 0; i < ChildCount; i++) {
				int type;
				if (rowTypes.TryGetValue (GetChildAt (i), out type) && type >= 0) {
					if (!scrap.ContainsKey (type))
						scrap [type] = new Stack<View> ();
					scrap [type].Push (GetChildAt (i));
				}
			}
			RemoveAllViews ();
			rowTypes.Clear ();
			for (int p = FirstVisiblePosition; p < total && p < FirstVisiblePosition + VisibleRowCount; p++) {
				View row;
				if (p < headers)
					row = Headers [p];
				else if (p >= headers + count)
					row = Footers [p - headers - count];
				else {
					int type = adapter.GetItemViewType (p - headers);
					Stack<View> reuse;
					View convert = type >= 0 && scrap.TryGetValue (type, out reuse) && reuse.Count > 0 ? reuse.Pop () : null;
					row = adapter.GetView (p - headers, convert, this);
					rowTypes [row] = type;
				}
				row.Top = (p - FirstVisiblePosition) * RowHeight;
				AddView (row);
			}
			FireScroll ();
		}

		void FireScroll ()
		{
			if (OnScrollListener != null)
				OnScrollListener.OnScroll (this, FirstVisiblePosition, ChildCount, TotalCount);
		}

		// The device scrolls: the first row moves a little in the scroll's direction, then the window moves.
		public void ScrollBy (int rows)
		{
			View first = GetChildAt (0);
			if (first != null && rows != 0) {
				first.Top = rows > 0 ? -RowHeight / 2 : RowHeight / 2;
				FireScroll ();
			}
			FirstVisiblePosition = Math.Max (0, FirstVisiblePosition + rows);
			Layout ();
		}

		public void ScrollTo (int firstPosition)
		{
			ScrollBy (firstPosition - FirstVisiblePosition);
		}

		public void ScrollToEnd ()
		{
			ScrollTo (Math.Max (0, TotalCount - VisibleRowCount));
		}

		internal override int PositionOf (View row)
		{
			int index = IndexOfChild (row);
			return index < 0 ? -1 : FirstVisiblePosition + index;
		}

		long ItemIdAt (int position)
		{
			int index = position - Headers.Count;
			return adapter != null && index >= 0 && index < adapter.Count ? adapter.GetItemId (index) : -1;
		}

		View RowAt (int position)
		{
			if (position < 0 || position >= TotalCount)
				throw new ArgumentOutOfRangeException ("position", position, "no such row in " + GetType ().Name);
			if (layoutPending || position < FirstVisiblePosition || position >= FirstVisiblePosition + ChildCount)
				ScrollTo (position < FirstVisiblePosition || layoutPending ? Math.Min (position, FirstVisiblePosition) : position - VisibleRowCount + 1);
			return GetChildAt (position - FirstVisiblePosition);
		}

		public bool PerformItemClick (int position)
		{
			return PerformItemClick (RowAt (position), position, ItemIdAt (position));
		}

		// A long-press on a row opens the context menu registered for this list.
		public bool PerformItemLongClick (int position)
		{
			View row = RowAt (position);
			return ShowContextMenu (new AdapterContextMenuInfo (row, position, ItemIdAt (position)));
		}

		internal override void DumpState (StringBuilder sb)
		{
			sb.Append (ChildCount == 0 ? " (empty)" : string.Format (" rows {0}-{1} of {2}", FirstVisiblePosition, FirstVisiblePosition + ChildCount - 1, TotalCount));
		}

		internal override void DumpChildren (StringBuilder sb, int depth)
		{
			for (int i = 0; i < ChildCount; i++)
				GetChildAt (i).Dump (sb, depth, "[" + (FirstVisiblePosition + i) + "] ");
		}

		public interface IOnScrollListener : IJavaObject
		{
			void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged (AbsListView view, ScrollState scrollState);
		}

		public class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				View = view;
				FirstVisibleItem = firstVisibleItem;
				VisibleItemCount = visibleItemCount;
				TotalItemCount = totalItemCount;
			}

			public AbsListView View { get; private set; }
			public int FirstVisibleItem { get; private set; }
			public int VisibleItemCount { get; private set; }
			public int TotalItemCount { get; private set; }
		}
	}

	public class ListView : AbsListView
	{
		public ListView (Context context) : base (context) { }

		public Drawable Divider { get; set; }
		public int DividerHeight { get; set; }

		public int HeaderViewsCount {
			get { return Headers.Count; }
		}

		public void AddHeaderView (View v)
		{
			Headers.Add (v);
			RequestLayout ();
		}

		public void AddFooterView (View v)
		{
			Footers.Add (v);
			RequestLayout ();
		}
	}

	public class GridView : AbsListView
	{
		/// <summary>
		/// Items are laid out one per row like a list, 20 at a time, whereas Android's GridView
		/// arranges them in columns.
		/// </summary>
		public GridView (Context context) : base (context) { VisibleRowCount = 20; }
	}

	public class Spinner : AdapterView
	{
		ISpinnerAdapter adapter;

		public Spinner (Context context) : base (context) { }

		public ISpinnerAdapter Adapter {
			get { return adapter; }
			set {
				adapter = value;
				var items = value as IListAdapter;
				SetSelection (items != null && items.Count > 0 ? 0 : -1);
			}
		}

		// Shows the selected item's view.
		public void SetSelection (int position)
		{
			SelectedItemPosition = position;
			var items = adapter as IListAdapter;
			View current = GetChildAt (0);
			RemoveAllViews ();
			if (items != null && position >= 0 && position < items.Count)
				AddView (items.GetView (position, current, this));
		}

		internal override void DumpState (StringBuilder sb)
		{
			var items = adapter as IListAdapter;
			sb.Append (string.Format (" ({0} items)", items == null ? 0 : items.Count));
		}
	}
}

// Stand-in for Com.Actionbarsherlock.View (IMenu, IMenuItem, MenuItem, MenuInflater, ActionMode): menus keep their items.
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Actionbarsherlock.View
{
	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		IMenuItem SetActionView (int resId);
		IMenuItem SetIcon (int iconRes);
		void SetShowAsAction (int actionEnum);
		IMenuItem SetTitle (string title);
	}

	/// <summary>
	/// Only Add and RemoveItem here; the library's Menu also has FindItem, Clear, Size and more.
	/// </summary>
	public interface IMenu : IJavaObject
	{
		IMenuItem Add (int groupId, int itemId, int order, string title);
		void RemoveItem (int id);
	}

	public static class MenuItem
	{
		public const int ShowAsActionIfRoom = 1;
	}

	/// <summary>
	/// No Inflate method here; ActionBarSherlock's MenuInflater fills a menu from an XML menu
	/// resource.
	/// </summary>
	public class MenuInflater : Java.Lang.Object
	{
	}

	// An options or action-mode menu: items sorted by order, stable for equal orders.
	internal sealed class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItemImpl> Items = new List<MenuItemImpl> ();

		public IMenuItem Add (int groupId, int itemId, int order, string title)
		{
			var item = new MenuItemImpl (groupId, itemId, order, title);
			int i = Items.Count;
			while (i > 0 && Items [i - 1].Order > order)
				i--;
			Items.Insert (i, item);
			return item;
		}

		public void RemoveItem (int id)
		{
			Items.RemoveAll (item => item.ItemId == id);
		}

		internal MenuItemImpl FindItem (int id)
		{
			return Items.Find (item => item.ItemId == id);
		}
	}

	internal sealed class MenuItemImpl : Java.Lang.Object, IMenuItem
	{
		internal MenuItemImpl (int groupId, int itemId, int order, string title)
		{
			GroupId = groupId;
			ItemId = itemId;
			Order = order;
			Title = title;
		}

		public int ItemId { get; private set; }
		internal int GroupId { get; private set; }
		internal int Order { get; private set; }
		internal string Title { get; private set; }
		internal int IconRes { get; private set; }
		internal int ActionViewRes { get; private set; }
		internal int ShowAsAction { get; private set; }
		internal bool IsVisible { get; set; } = true;
		internal bool IsEnabled { get; set; } = true;

		public IMenuItem SetActionView (int resId) { ActionViewRes = resId; return this; }
		public IMenuItem SetIcon (int iconRes) { IconRes = iconRes; return this; }
		public void SetShowAsAction (int actionEnum) { ShowAsAction = actionEnum; }
		public IMenuItem SetTitle (string title) { Title = title; return this; }
	}

	public class ActionMode : Java.Lang.Object
	{
		readonly App.ActionBar actionBar;
		readonly ICallback callback;
		internal readonly Menu Menu = new Menu ();
		bool finished;

		internal ActionMode (App.ActionBar actionBar, ICallback callback)
		{
			this.actionBar = actionBar;
			this.callback = callback;
		}

		public string Title { get; set; }

		public virtual void Finish ()
		{
			if (finished)
				return;
			finished = true;
			callback.OnDestroyActionMode (this);
			if (actionBar.ActionMode == this)
				actionBar.ActionMode = null;
		}

		public virtual void Invalidate ()
		{
			callback.OnPrepareActionMode (this, Menu);
		}

		// The device picks an item of the action mode.
		internal bool PickItem (int itemId)
		{
			var item = Menu.FindItem (itemId);
			return item != null && !finished && callback.OnActionItemClicked (this, item);
		}

		public interface ICallback : IJavaObject
		{
			bool OnActionItemClicked (ActionMode mode, IMenuItem item);
			bool OnCreateActionMode (ActionMode mode, IMenu menu);
			void OnDestroyActionMode (ActionMode mode);
			bool OnPrepareActionMode (ActionMode mode, IMenu menu);
		}
	}
}

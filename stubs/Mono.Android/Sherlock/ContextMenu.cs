// Stand-in for Android's context menu: the IContextMenu a long-press fills, its items, and the open one the device picks from.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Support.V4.App;

namespace Android.Views
{
	internal sealed class ContextMenu : Java.Lang.Object, IContextMenu
	{
		static ContextMenu last;

		readonly IContextMenuContextMenuInfo menuInfo;
		internal readonly List<ContextMenuItem> Items = new List<ContextMenuItem> ();

		ContextMenu (IContextMenuContextMenuInfo menuInfo)
		{
			this.menuInfo = menuInfo;
		}

		// The open context menu: the last one built, while it has items and nothing was picked.
		internal static ContextMenu Open {
			get { return last != null && last.Items.Count > 0 ? last : null; }
		}


		[ModuleInitializer]
		internal static void Install ()
		{
			View.ContextMenuFactory = info => last = new ContextMenu (info);
		}

		public IMenuItem Add (int groupId, int itemId, int order, string title)
		{
			var item = new ContextMenuItem (groupId, itemId, order, title, menuInfo);
			int i = Items.Count;
			while (i > 0 && Items [i - 1].Order > order)
				i--;
			Items.Insert (i, item);
			return item;
		}


		internal void Close ()
		{
			if (last == this)
				last = null;
		}

		// Closes the menu, then the top activity's fragments hear of the item until one handles it.
		internal bool Pick (int index)
		{
			Close ();
			var activity = Host.TopActivity as FragmentActivity;
			return index >= 0 && index < Items.Count && activity != null && activity.SupportFragmentManager.DispatchContextItemSelected (Items [index]);
		}
	}

	internal sealed class ContextMenuItem : Java.Lang.Object, IMenuItem
	{
		internal ContextMenuItem (int groupId, int itemId, int order, string title, IContextMenuContextMenuInfo menuInfo)
		{
			GroupId = groupId;
			ItemId = itemId;
			Order = order;
			Title = title;
			MenuInfo = menuInfo;
		}

		public int GroupId { get; private set; }
		public int ItemId { get; private set; }
		public IContextMenuContextMenuInfo MenuInfo { get; private set; }
		internal int Order { get; private set; }
		internal string Title { get; private set; }
	}
}

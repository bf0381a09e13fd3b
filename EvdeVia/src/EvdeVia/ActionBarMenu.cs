/*
 * Defines the app's fixed action-bar entries, each pairing a NorrimexActionMenuItemId with a
 * drawable, a display name, a show-as-action flag and an optional action view, and adds them to an
 * ActionBarSherlock IMenu. Sort order is the enum's numeric value, so items line up by their place
 * in NorrimexActionMenuItemId unless the caller passes an override. All predefined items go
 * through the two- or three-argument constructor, so all of them show as an action only if there
 * is room and none has an action view.
 */
using Com.Actionbarsherlock.View;
using Com.Actionbarsherlock.App;

namespace EvdeVia
{
	/// <summary>
	/// Immutable descriptor; the static instances below are shared by every menu that adds them.
	/// </summary>
	public class NorrimexActionMenuItem 
	{
		/// <summary>
		/// Items built without a name take the enum member's name as their title, here "Search".
		/// </summary>
		public static readonly NorrimexActionMenuItem Search = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Search, Resource.Drawable.action_search);
		public static readonly NorrimexActionMenuItem Refresh = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Refresh, Resource.Drawable.content_refresh);
		/// <summary>
		/// An explicit title is given where the text shown differs from the enum member's name.
		/// </summary>
		public static readonly NorrimexActionMenuItem AddTopic = new NorrimexActionMenuItem ("New Topic", NorrimexActionMenuItemId.AddTopic, Resource.Drawable.action_new);
		public static readonly NorrimexActionMenuItem Notifications = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Notifications, Resource.Drawable.social_notifications);
		public static readonly NorrimexActionMenuItem Edit = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Edit, Resource.Drawable.content_edit);
		public static readonly NorrimexActionMenuItem Delete = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Delete, Resource.Drawable.action_discard);
		public static readonly NorrimexActionMenuItem MarkAllAsRead = new NorrimexActionMenuItem ("Mark All As Read", NorrimexActionMenuItemId.MarkAllAsRead, Resource.Drawable.content_read);
		public static readonly NorrimexActionMenuItem Copy = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Copy, Resource.Drawable.content_copy);
		public static readonly NorrimexActionMenuItem Move = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Move, Resource.Drawable.content_paste);
		public static readonly NorrimexActionMenuItem Compose = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Compose, Resource.Drawable.action_compose);
		public static readonly NorrimexActionMenuItem Send = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Send, Resource.Drawable.content_new);
		public static readonly NorrimexActionMenuItem Report = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Report, Resource.Drawable.content_flag);
		public static readonly NorrimexActionMenuItem StartConversation = new NorrimexActionMenuItem ("Start Conversation", NorrimexActionMenuItemId.StartConversation, Resource.Drawable.communication_chat);
		public static readonly NorrimexActionMenuItem Follow = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Follow, Resource.Drawable.toggle_star);
		public static readonly NorrimexActionMenuItem Unfollow = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Unfollow, Resource.Drawable.toggle_star_fill);
		public static readonly NorrimexActionMenuItem FindUserContent = new NorrimexActionMenuItem ("Find user content", NorrimexActionMenuItemId.FindUserContent, Resource.Drawable.collections_cloud);
		public static readonly NorrimexActionMenuItem Attachment = new NorrimexActionMenuItem ("Add attachment", NorrimexActionMenuItemId.AddAttachment, Resource.Drawable.content_attachment);
		public static readonly NorrimexActionMenuItem Cancel = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Cancel, Resource.Drawable.navigation_cancel);
		public static readonly NorrimexActionMenuItem Save = new NorrimexActionMenuItem (NorrimexActionMenuItemId.Save, Resource.Drawable.navigation_accept);

		public string Name { get; private set; }

		public NorrimexActionMenuItemId Id { get; private set; }

		/// <summary>
		/// Position within the menu, passed as the order argument of IMenu.Add.
		/// </summary>
		public int Order { get; private set; }

		public int ResourceId { get; private set; }

		/// <summary>
		/// Null means the item has no custom action view and only its icon and title are shown.
		/// </summary>
		public int? ViewId { get; private set; }

		/// <summary>
		/// Passed unchanged to SetShowAsAction, so it takes MenuItem.ShowAsAction* values.
		/// </summary>
		public int ShowAsActionFlag { get; private set; }

		public NorrimexActionMenuItem (NorrimexActionMenuItemId id, int resourceId)
			: this (id.ToString (), id, resourceId)
		{
		}

		/// <summary>
		/// Private, so outside code that wants a custom title must also choose the view id and the
		/// show-as-action flag.
		/// </summary>
		NorrimexActionMenuItem (string name, NorrimexActionMenuItemId id, int resourceId)
			: this (name, id, resourceId, null, MenuItem.ShowAsActionIfRoom)
		{
		}

		public NorrimexActionMenuItem (string name, NorrimexActionMenuItemId id, int resourceId, int? viewId, int showAsActionFlag)
		{
			Name = name;
			Id = id;
			// Order is the enum's underlying value, so items whose ids are numerically adjacent
			// sit next to each other in the menu.
			Order = (int)id;
			ResourceId = resourceId;
			ViewId = viewId;
			ShowAsActionFlag = showAsActionFlag;
		}
	}

	/// <summary>
	/// Extension methods that turn a NorrimexActionMenuItem into a real IMenu entry.
	/// </summary>
	public static class NorrimexActionBarMenu
    {
		/// <summary>
		/// Adds the item in group 0 with the enum value as its item id, so a selected item's ItemId
		/// casts back to NorrimexActionMenuItemId. orderOverride replaces the enum-based order.
		/// </summary>
		public static IMenuItem Add(this IMenu menu, NorrimexActionMenuItem item, int? orderOverride = null)
        {
			IMenuItem addedItem = menu.Add (0, (int)item.Id, orderOverride == null ? item.Order : orderOverride.Value, item.Name);
			addedItem.SetIcon (item.ResourceId);
			addedItem.SetShowAsAction (item.ShowAsActionFlag);

            // An action view is set only when the descriptor carries a layout id; otherwise the
            // icon set above is what appears.
            if (item.ViewId != null)
            {
				addedItem.SetActionView (item.ViewId.Value);
            }

            return addedItem;
        }
    }
}

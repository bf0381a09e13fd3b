/*
 * Drives the side menu list: it builds a fixed set of six menu entries, can splice conversation
 * rows into that list, and shows which entry is current by putting a marker in its AdditionalInfo.
 * Each row is a union holding either a menu item or a conversation, and each row kind gets its own
 * layout and view holder. The selected menu id is kept in a field, so a rebuilt list gets its
 * marker again through MarkItemSelected.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Adapters
{
    public class MenuListAdapter : AbstractNorrimexAdapterUnion<MenuItemUnion>
    {
        /// <summary>
        /// Suffix written into AdditionalInfo of the current entry; clearing compares against it,
        /// so other AdditionalInfo text is left alone.
        /// </summary>
        public const string CurrentMenuItemMarker = " >";

        /// <summary>
        /// Last selection, applied again whenever InitDataImpl rebuilds the list.
        /// </summary>
        private MenuId selectedMenuId;

        public MenuListAdapter(Activity context, MenuListAdapter adapter)
            : base(context, adapter)
        { }

        /// <summary>
        /// Two view types, menu entry rows and conversation rows, matching the two layouts in
        /// GetResourceLayout.
        /// </summary>
        public override int ViewTypeCount
        {
            get
            {
                return 2;
            }
        }

        public override int GetResourceLayout(MenuItemUnion dataItem)
        {
            if (dataItem.HasMenuItem)
            {
                return Resource.Layout.list_item_menu;
            }
            if (dataItem.HasConversation)
            {
                return Resource.Layout.conversation_list_item;
            }

            // A union with neither payload has no layout, so rendering it fails here.
            throw new NorrimexException("Not supported data type! Implement support in the MenuListAdapter");
        }

        protected override View GetView(View view, ViewGroup parent, MenuItemUnion dataItem, int resource)
        {
            View itemView = base.GetView(view, parent, dataItem, resource);
            if (dataItem.HasConversation)
            {
                // Conversation rows get a black background after the base class has built or
                // recycled the view.
                itemView.SetBackgroundColor(Color.Black);
            }
            return itemView;
        }

        protected override JalleNia.Mobile.SharedCode.DataContract.PagedData<MenuItemUnion> InitDataImpl()
        {
            var forumsMenuItem = new MenuItem(MenuId.Community, Resource.Drawable.menu_icon_community);
            MenuItemUnion messengerMenuItemUnion = new MenuItemUnion(new MenuItem(MenuId.Messenger, Resource.Drawable.menu_icon_messenger));
            MenuItemUnion newContentMenuItemUnion = new MenuItemUnion(new MenuItem(MenuId.NewContent, "New Content", Resource.Drawable.menu_icon_new_content));
            MenuItemUnion contentIFollowUnion = new MenuItemUnion(new MenuItem(MenuId.ContentIFollow, "Content I Follow", Resource.Drawable.menu_icon_content_i_follow));

            var menuList = new List<MenuItemUnion>()
                {
                    new MenuItemUnion(new MenuItem(MenuId.MyProfile, "My Profile", Resource.Drawable.menu_icon_myprofile)),
                    messengerMenuItemUnion,
                    new MenuItemUnion(forumsMenuItem),
                    newContentMenuItemUnion,
                    contentIFollowUnion,
                    new MenuItemUnion(new MenuItem(MenuId.Settings, Android.Resource.Drawable.IcMenuPreferences))
                };

            // The list is still local and not yet the adapter's data, so no change notification is
            // sent here.
            MarkItemSelected(selectedMenuId, menuList, false);

            return new JalleNia.Mobile.SharedCode.DataContract.PagedData<MenuItemUnion>()
            {
                Data = menuList
            };
        }

        private void AddConversations2MenuAsync(MenuItem messengerMenuItem, List<MenuItemUnion> result, int insertAtIndex)
        {
            TaskFactory.StartNew(() => AddConversations2Menu(messengerMenuItem, result, insertAtIndex), Context);
        }

        private void AddConversations2Menu(MenuItem messengerMenuItem, List<MenuItemUnion> result, int insertAtIndex)
        {
            // The service call runs on the calling thread; nothing on screen changes when there
            // are no paging details or the total is zero.
            var conversations = JalleNiaServiceClient.Factory.Create().GetConversations("new");

            if (conversations.Pages == null || conversations.Pages.TotalItems == 0)
            {
                return;
            }

            Context.RunOnUiThread(() =>
            {
                // Example: a total of 7 with 10 returned conversations sets the Messenger suffix
                // to "(7)" and inserts the first 4 conversations at insertAtIndex, shifting later
                // entries down.
                messengerMenuItem.AdditionalInfo = string.Format("({0})", conversations.Pages.TotalItems);
                // Mutating the entry and the list and notifying must all happen on the UI thread,
                // or the list view can see a changed entry or count mid-layout.
                result.InsertRange(insertAtIndex, conversations.Data.Select(c => new MenuItemUnion(c)).Take(4));
                NotifyDataSetChanged();
            });
        }

        protected override IViewHolder CreateViewHolder(View view, MenuItemUnion viewData)
        {
            if (viewData.HasMenuItem)
            {
                return new MenuListItemViewHolder(Context, viewData.MenuItem);
            }

            if (viewData.HasConversation)
            {
                return new ConversationListItemViewHolder(Context, viewData.Conversation, view);
            }

            throw new NorrimexException("No supported data is present in the MenuItemUnion.");
        }

        public void MarkItemSelected(MenuId menuId, bool isNotifyDataChanged = true)
        {
            MarkItemSelected(menuId, Data, isNotifyDataChanged);
        }

        /// <summary>
        /// Walks every row: the matching menu entry gets the marker, and any other entry still
        /// holding the marker is cleared; conversation rows are skipped. Selecting Settings after
        /// Messenger, for example, removes " &gt;" from Messenger and sets it on Settings.
        /// </summary>
        public void MarkItemSelected(MenuId menuId, List<MenuItemUnion> items, bool isNotifyDataChanged = true)
        {
            this.selectedMenuId = menuId;
            foreach (var menuItemUnion in items)
            {
                if (menuItemUnion.HasMenuItem && menuItemUnion.MenuItem.MenuId == menuId)
                {
                    menuItemUnion.MenuItem.AdditionalInfo = CurrentMenuItemMarker;
                }
                else if (menuItemUnion.HasMenuItem && menuItemUnion.MenuItem.AdditionalInfo == CurrentMenuItemMarker)
                {
                    menuItemUnion.MenuItem.AdditionalInfo = null;
                }
            }
            if (isNotifyDataChanged)
            {
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Conversation rows carry no menu id, so selecting one leaves the marker where it was.
        /// </summary>
        public void MarkItemSelected(MenuItemUnion menuItem)
        {
            if (!menuItem.HasMenuItem)
            {
                return;
            }
            MarkItemSelected(menuItem.MenuItem.MenuId);
        }
    }
}

/*
 * Shows the top-level board index as a list whose rows wrap either a Category or a Forum, told
 * apart by a type discriminator. Tapping a row replaces this fragment with a ForumFragment or a
 * TopicFragment in a single back-stacked transaction. Long-pressing a followable forum builds a
 * one-item Follow or UnFollow context menu. The chosen item is routed through SetForumFollow,
 * which hands the work to ForumListAdapter helpers.
 */
using System;
using Android.OS;
using JalleNia.Mobile.SharedCode.DataContract;
using Android.Widget;
using EvdeVia.Adapters;
using Android.Support.V4.App;
using android_view = Android.Views;
using Android.Graphics.Drawables;
using Android.App;
using Android.Content;
using Android.Views;
using EvdeVia.Activities;

namespace EvdeVia.Fragments
{
    public class BoardIndexFragment : AbstractListFragment<BoardIndexAdapter, BoardIndexItem<IHasTypeDiscriminator>>
    {
        /// <summary>
        /// Group id that tags the follow items added in OnCreateContextMenu, so that
        /// OnContextItemSelected can ignore menu items it did not create.
        /// </summary>
        private const int FollowContextMenuGroup = Resource.Layout.ForumListItemView;

        public BoardIndexFragment ()
        {
        }

        public override void OnActivityCreated (Bundle p0)
        {
            base.OnActivityCreated (p0);
            // Opts in to options-menu callbacks; registering the ListView makes a long press on
            // any row call OnCreateContextMenu.
            SetHasOptionsMenu (true);
            RegisterForContextMenu (ListView);
        }

        public override void OnViewCreated (android_view.View p0, Bundle p1)
        {
            base.OnViewCreated (p0, p1);
            // Removes the row separators: the divider drawable is cleared and its height set to
            // zero.
            ListView.Divider = null;
            ListView.DividerHeight = 0;
        }

        protected override BoardIndexAdapter CreateAdapter (Activity context, BoardIndexAdapter currentAdapter)
        {
            // Built from the host Activity and the current Adapter property; the two parameters
            // themselves are not used.
            return AdapterFactory.CreateBoardIndexAdapter (Activity, Adapter);
        }

        public override void OnListItemClick (ListView p0, android_view.View p1, int p2, long p3)
        {
            var item = Adapter [p2];
            // Remove Host Fragment
            var transaction = Activity.SupportFragmentManager.BeginTransaction ();
            // The board index is removed and the target is added into the activity's content
            // container in one transaction, so the AddToBackStack below lets Back undo both steps
            // and bring this list back.
            transaction.Remove (this);
            switch (item.Data.Discriminator)
            {
                case TypeDiscriminator.Category:
                    // For a category row, the row id p3 is used as the category id; for example, a
                    // row with id 7 named "News" opens ForumFragment(7, "News") in category mode.
                    transaction.Add (Android.Resource.Id.Content, new ForumFragment ((int)p3, ((Category)item.Data).Name));
                    break;
                case TypeDiscriminator.Forum:
                    var forum = (Forum)item.Data;
                    // A forum flagged IsCategory holds sub-forums and opens a ForumFragment rooted
                    // at it; any other forum goes straight to its topics.
                    if (forum.IsCategory)
                    {
                        transaction.Add (Android.Resource.Id.Content, new ForumFragment (forum));
                    }
                    else
                    {
                        transaction.Add (Android.Resource.Id.Content, new TopicFragment (forum));
                    }
                    break;
                default:
                    // Any other discriminator throws before the transaction is committed, so the
                    // board index is not removed.
                    throw new ArgumentOutOfRangeException ();
            }
            transaction.AddToBackStack (null);
            transaction.Commit ();
        }

        public override bool OnContextItemSelected (android_view.IMenuItem menuItem)
        {
            base.OnContextItemSelected (menuItem);
            // The base result is ignored, and items from other groups return false so they are
            // left for other handlers.
            if (menuItem.GroupId != FollowContextMenuGroup)
                return false;

            var position = ((AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo).Position;
            var boardIndexItem = Adapter [position];
            // Only Forum rows carry follow actions; category rows return false.
            if (boardIndexItem.Data.Discriminator != TypeDiscriminator.Forum)
                return false;

            // The menu item id is the FollowContextMenu value stored when the menu was built, cast
            // back to the enum.
            return SetForumFollow ((Forum)boardIndexItem.Data, (FollowContextMenu)menuItem.ItemId, Adapter, FragmentManager);
        }

        /// <summary>
        /// Static so that other screens can reuse it with their own adapter and fragment manager.
        /// Follow shows the dialog built by CreateFollowForumDialog under the tag "Follow forum",
        /// while UnFollow acts at once. Returns true only for those two actions and false for any
        /// other value. The optional callback, null by default, is passed through to both helpers.
        /// </summary>
        public static bool SetForumFollow (ForumHeader forum, FollowContextMenu followAction, BoardIndexAdapter boardIndexAdapter,
                                           Android.Support.V4.App.FragmentManager fragmentManager, Action<ForumHeader> callback = null)
        {
            switch (followAction)
            {
                case FollowContextMenu.Follow:
                    var dialog = ForumListAdapter.CreateFollowForumDialog (forum, boardIndexAdapter, callback);
                    dialog.Show (fragmentManager, "Follow forum");
                    break;
                case FollowContextMenu.UnFollow:
                    ForumListAdapter.UnfollowForum (forum, boardIndexAdapter, callback);
                    break;

                default:
                    return false;
            }

            return true;
        }

        public override void OnCreateContextMenu (IContextMenu menu, android_view.View p1, IContextMenuContextMenuInfo p2)
        {
            base.OnCreateContextMenu (menu, p1, p2);
            var menuInfo = (AdapterView.AdapterContextMenuInfo)p2;
            var boardIndexItem = Adapter [menuInfo.Position];
            // Categories get no context menu items, so long-pressing them shows nothing.
            if (boardIndexItem.Data.Discriminator != TypeDiscriminator.Forum)
                return;
            var forum = (Forum)boardIndexItem.Data;
            // A forum that cannot be followed also gets no item.
            if (!forum.CanFollow) return;
            // Exactly one item is added; its title is the enum name and its id is the enum value,
            // which OnContextItemSelected casts back.
            if (forum.IsFollowing)
            {
                menu.Add (FollowContextMenuGroup, (int)FollowContextMenu.UnFollow, 0, FollowContextMenu.UnFollow.ToString ());
            }
            else
            {
                menu.Add (FollowContextMenuGroup, (int)FollowContextMenu.Follow, 0, FollowContextMenu.Follow.ToString ());

            }
        }
    }
}

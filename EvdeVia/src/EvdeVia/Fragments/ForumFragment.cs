/*
 * Lists forums in one of two modes: a category given by id and name, or the sub-forums of a parent
 * forum. Sub-forum mode wins whenever subForumsRoot is set. A constructor fills the mode fields,
 * OnSaveInstanceState saves them, and OnCreate reads them back; together they choose the adapter
 * and the header text. Tapping a row opens another ForumFragment for forums flagged IsCategory, or
 * a TopicFragment otherwise, each replacing this fragment in a back-stacked transaction.
 * Long-pressing a followable forum offers a single Follow or UnFollow item, which ForumListAdapter
 * carries out, and the lifecycle callbacks log at verbose level under LogTag.
 */
using Android.App;
using Android.OS;
using JalleNia.Mobile.SharedCode.DataContract;
using EvdeVia.Adapters;
using EvdeVia.Utils;
using Android.Support.V4.App;
using android_support_v4_app = Android.Support.V4.App;
using android_util = Android.Util;
using android_view = Android.Views;
using android_widget = Android.Widget;

namespace EvdeVia.Fragments
{
    public class ForumFragment : AbstractListFragment<ForumListAdapter, Forum>
    {
        private const string LogTag = "ForumFragment";
        private const string BundleSubForumsRootKey = "bundleSubForumsRootKey";
        private const string BundleCategoryIdKey = "bundleCategoryIdKey";
        private const string BundleCategoryNameKey = "bundleCategoryNameKey";
        /// <summary>
        /// Same value as the board index's follow group; it marks the context menu items this
        /// fragment adds.
        /// </summary>
        private const int FollowContextMenuGroup = Resource.Layout.ForumListItemView;

        /// <summary>
        /// Category-mode state. In sub-forum mode categoryId stays 0 and categoryName stays null,
        /// and OnSaveInstanceState skips both in that case.
        /// </summary>
        private int categoryId;
        private string categoryName;
        /// <summary>
        /// A non-null value selects sub-forum mode for the adapter and the header.
        /// </summary>
        private ForumHeader subForumsRoot;

        public ForumFragment (int categoryId, string categoryName)
        {
            this.categoryId = categoryId;
            this.categoryName = categoryName;
        }

        public ForumFragment (ForumHeader subForumsRoot)
        {
            this.subForumsRoot = subForumsRoot;
        }

        public override void OnActivityCreated (Bundle p0)
        {
            base.OnActivityCreated (p0);
            RegisterForContextMenu (ListView);
            // The header shows the parent forum's name in sub-forum mode and the category name
            // otherwise.
            SetViewHeaderText (subForumsRoot != null ? subForumsRoot.Name : categoryName);
        }

        protected override ForumListAdapter CreateAdapter (Activity context, ForumListAdapter currentAdapter)
        {
            // If both a root and a category id are set, the root wins.
            if (subForumsRoot != null)
                return new ForumListAdapter (Activity, subForumsRoot);
            return new ForumListAdapter (Activity, categoryId);
        }

        public override android_view.View OnCreateView (android_view.LayoutInflater p0, android_view.ViewGroup p1, Bundle p2)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            return p0.Inflate (Resource.Layout.Forum, p1, false);
        }

        public override void OnCreate (Bundle p0)
        {
            base.OnCreate (p0);
            // A null bundle means this is a fresh creation, so the values set by the constructor
            // stay as they are.
            if (p0 == null)
            {
                return;
            }
            // If the bundle yields no root, the value already in the field is kept.
            subForumsRoot = p0.GetObject<ForumHeader> (BundleSubForumsRootKey) ?? subForumsRoot;
            // The keys are checked because OnSaveInstanceState writes them only for meaningful
            // values; when a key is absent, the field keeps its current value.
            if (p0.ContainsKey (BundleCategoryIdKey))
                categoryId = p0.GetInt (BundleCategoryIdKey);
            if (p0.ContainsKey (BundleCategoryNameKey))
            {
                categoryName = p0.GetString (BundleCategoryNameKey);
            }
        }

        public override void OnDestroy ()
        {
            base.OnDestroy ();
            android_util.Log.Verbose (LogTag, "OnDestroy");
        }

        public override void OnPause ()
        {
            base.OnPause ();
            android_util.Log.Verbose (LogTag, "OnPause");
        }

        public override void OnResume ()
        {
            base.OnResume ();
            android_util.Log.Verbose (LogTag, "OnResume");
        }

        public override void OnStart ()
        {
            base.OnStart ();
            android_util.Log.Verbose (LogTag, "OnStart");
        }

        public override void OnStop ()
        {
            base.OnStop ();
            android_util.Log.Verbose (LogTag, "OnStop");
        }

        public override void OnSaveInstanceState (Bundle p0)
        {
            base.OnSaveInstanceState (p0);
            // Ids of 0 or below and blank names are not written, while the root is always written,
            // even when null. For example, a category fragment with id 12 and name "General" saves
            // both keys plus a null root.
            if (categoryId > 0)
                p0.PutInt (BundleCategoryIdKey, categoryId);
            if (!string.IsNullOrWhiteSpace (categoryName))
                p0.PutString (BundleCategoryNameKey, categoryName);
            p0.PutObject (BundleSubForumsRootKey, subForumsRoot);
            android_util.Log.Verbose (LogTag, "OnSaveInstanceState");
        }

        public override void OnListItemClick (android_widget.ListView p0, android_view.View p1, int p2, long p3)
        {
            var forum = Adapter [p2];
            // Forums flagged IsCategory drill down into their sub-forums; the return keeps them
            // from also opening a topic list.
            if (forum.IsCategory)
            {
                ShowForumFragment (forum);
                return;
            }
            ShowTopicFragment (this, Activity, forum);
        }

        private void ShowForumFragment (Forum forum)
        {
            var transaction = Activity.SupportFragmentManager.BeginTransaction ();
            // Removing this fragment and adding the new one in a single back-stack entry lets Back
            // restore the current list.
            transaction.Remove (this);
            transaction.Add (Android.Resource.Id.Content, new ForumFragment (forum));
            transaction.AddToBackStack (null);
            transaction.Commit ();
        }

        /// <summary>
        /// Public and static so other screens can call it, which is why the fragment to remove and
        /// its activity are passed in. The removal and the new TopicFragment share one back-stack
        /// entry, so Back returns to the removed fragment.
        /// </summary>
        public static void ShowTopicFragment (android_support_v4_app.Fragment fragment, FragmentActivity activity, ForumHeader forum)
        {
            var transaction = activity.SupportFragmentManager.BeginTransaction ();
            transaction.Remove (fragment);
            transaction.Add (Android.Resource.Id.Content, new TopicFragment (forum));
            transaction.AddToBackStack (null);
            transaction.Commit ();
        }

        public override bool OnContextItemSelected (android_view.IMenuItem menuItem)
        {
            base.OnContextItemSelected (menuItem);
            // Items from other groups return false, leaving them to other handlers.
            if (menuItem.GroupId != FollowContextMenuGroup)
                return false;
            // The adapter holds Forum objects directly, so no discriminator check is needed before
            // acting on the row.
            var forum = Adapter [((android_widget.AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo).Position];
            var menuAction = (FollowContextMenu)menuItem.ItemId;
            switch (menuAction)
            {
                case FollowContextMenu.Follow:
                    // No callback is passed, so only the adapter is given to the follow helpers.
                    var dialog = ForumListAdapter.CreateFollowForumDialog (forum, Adapter, null);
                    dialog.Show (FragmentManager, "Follow forum");
                    break;
                case FollowContextMenu.UnFollow:
                    ForumListAdapter.UnfollowForum (forum, Adapter, null);
                    break;

                default:
                    // Any other item id in the follow group reports the event as not handled.
                    return false;
            }
            return true;
        }

        public override void OnCreateContextMenu (android_view.IContextMenu menu, android_view.View p1, android_view.IContextMenuContextMenuInfo p2)
        {
            base.OnCreateContextMenu (menu, p1, p2);
            var menuInfo = (android_widget.AdapterView.AdapterContextMenuInfo)p2;
            var forum = Adapter [menuInfo.Position];
            // A forum that cannot be followed gets no context menu item.
            if (!forum.CanFollow) return;
            // One item is added, whose id is the FollowContextMenu value that
            // OnContextItemSelected casts back.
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

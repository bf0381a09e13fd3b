/*
 * Lists the topics and announcements of one forum under a header showing the forum name and a
 * follow star, with follow, unfollow, edit and add-topic actions. The forum header comes from the
 * constructor and is saved to and restored from the bundle, so a re-created fragment keeps it.
 * Tapping a topic opens a `PostFragment` in the activity's content area, and tapping an
 * announcement toggles its details. The static `ShowPostFragment` methods are also called from
 * elsewhere. They load a topic on a background task behind a progress dialog, then swap in a
 * `PostFragment` on the UI thread and add it to the back stack.
 */
namespace EvdeVia.Fragments
{
	using System;

	using Android.App;
	using Android.Content;
	using Android.Graphics.Drawables;
	using Android.OS;
	using Android.Runtime;
	using Android.Support.V4.App;
	using Android.Views;
	using Android.Widget;

	using EvdeVia.Activities;
	using EvdeVia.Adapters;
	using EvdeVia.Utils;

	using JalleNia.Mobile.SharedCode.DataAccessLayer;
	using JalleNia.Mobile.SharedCode.DataContract;
	using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

	using FragmentManager = Android.Support.V4.App.FragmentManager;
	using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
	using IMenu = Com.Actionbarsherlock.View.IMenu;
	using IMenuItem = Android.Views.IMenuItem;
	using MenuInflater = Com.Actionbarsherlock.View.MenuInflater;
	using String = System.String;

	public class TopicFragment : AbstractListFragment<TopicAdapter, TopicAnnouncement>
	{
		private const string BundleForumHeaderKey = "forumHeaderJson";

		/// <summary>
		/// Forum shown by this fragment; a null value makes `OnCreateView` pop the back stack.
		/// </summary>
		private ForumHeader forum;

		#region properties
		protected override string EmptyText
		{
			get
			{
				return "This forum does not have any topics.";
			}
		}
		#endregion

		public TopicFragment()
		{       
		}

		public TopicFragment(ForumHeader forum)
		{
			this.forum = forum;
		}

		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			if (bundle != null)
			{
				// A bundled header replaces the constructor value only when one was stored.
				this.forum = bundle.GetObject<ForumHeader>(BundleForumHeaderKey) ?? this.forum;
			}

			this.SetHasOptionsMenu(true);
		}

		protected override void OnListViewHeaderIconClick(View source)
		{
			// The header star toggles: a followed forum is unfollowed, and an unfollowed one is
			// followed.
			this.SetForumFollow(this.forum.IsFollowing ? FollowContextMenu.UnFollow : FollowContextMenu.Follow);
		}

		public override void OnActivityCreated(Bundle bundle)
		{
			base.OnActivityCreated(bundle);
			this.RegisterForContextMenu(this.ListView);
			this.ListView.Divider = null;
			this.ListView.DividerHeight = 0;
		}

		#region Overrides of Fragment
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base class inflates the view here, and the header is added to it afterwards.
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			if (forum == null)
			{
				FragmentManager.PopBackStack();
				return view;
			}

			this.SetListViewHeader(inflater, container, view, this.forum.Name, this.forum.IsFollowing);
			return view;
		}
		#endregion

		#region Overrides of BaseFragmentListFragment
		protected override TopicAdapter CreateAdapter(Activity context, TopicAdapter currentAdapter)
		{
			// The adapter is built through `AdapterFactory` with this forum's id, reusing the
			// current adapter passed in.
			return AdapterFactory.CreateTopicAdapter(context, currentAdapter, this.forum.Id);
		}

		public override void OnListItemClick(ListView l, View itemView, int position, long id)
		{
			int dataPosition = GetDataItemPosition(position);
			if (dataPosition < 0)
			{
				return;
			}

			// `HasTopic` separates topic rows from announcement rows. Announcement rows only
			// toggle their details through the view holder kept in the item view's `Tag`.
			if (Adapter[dataPosition].HasTopic)
			{
				var topic = Adapter[dataPosition].Topic;
				// Opens the topic by its preview post id, so the post view scrolls to that post; a topic
				// without a preview opens at its first page.
				if (topic.Preview == null || topic.Preview.Id <= 0)
				{
					ShowPostFragment(topic, FragmentManager);
					return;
				}
				ShowPostFragmentFromPostId(topic.Preview.Id, Activity);
			}
			else
			{
				((AnnouncementListItemViewHolder)itemView.Tag).ToggleAnnouncementDetails();
			}
		}

		/// <summary>
		/// Example: with one header view, list index 1 is data position 0, and the header itself
		/// gives -1.
		/// </summary>
		int GetDataItemPosition(int listIndex)
		{
			return listIndex - ListView.HeaderViewsCount;
		}
		#endregion

		#region custom class methods
		public static void ShowPostFragment(int topicId, FragmentActivity fragmentActivity)
		{
			var progressDialog = NorrimexDialog.Progress(fragmentActivity, "Loading topic...");
			TaskFactory.StartNew(
			() =>
			{
				// The local repository is checked first; the service is asked only when the
				// repository returns null.
				var topic = new TopicRepository().Get(topicId) ?? JalleNiaServiceClient.Factory.Create().GetTopic(topicId);

				progressDialog.Dismiss();
				// The fragment transaction is run back on the UI thread.
				fragmentActivity.RunOnUiThread(() => ShowPostFragment(topic, fragmentActivity.SupportFragmentManager));
			},
			fragmentActivity,
			() => progressDialog.Dismiss());
		}

		public static void ShowPostFragmentFromPostId(int postId, FragmentActivity fragmentActivity)
		{
			var progressDialog = NorrimexDialog.Progress(fragmentActivity, "Loading ...");
			TaskFactory.StartNew(
			() =>
			{
				// Always asks the service; the `ServiceResponse<Topic>` carries the posts and
				// paging data that `PostFragment` keeps for its adapter.
				var topic = JalleNiaServiceClient.Factory.Create().GetTopicFromPostId(postId);

				progressDialog.Dismiss();
				fragmentActivity.RunOnUiThread(() => ShowPostFragment(topic, postId, fragmentActivity.SupportFragmentManager));
			},
			fragmentActivity,
			() => progressDialog.Dismiss());
		}
		
		public static void ShowPostFragment(ServiceResponse<Topic> topic, int postId, FragmentManager fragmentManager)
		{
			// Replaces whatever fills the activity's content view and records the change on the
			// back stack, so Back returns to the previous list.
			FragmentTransaction transaction = fragmentManager.BeginTransaction();
			transaction.Replace(Android.Resource.Id.Content, new PostFragment(topic, postId));
			transaction.AddToBackStack(null);
			transaction.Commit();
		}

		public static void ShowPostFragment(ITopic topic, FragmentManager fragmentManager)
		{
			FragmentTransaction transaction = fragmentManager.BeginTransaction();
			transaction.Replace(Android.Resource.Id.Content, new PostFragment(topic));
			transaction.AddToBackStack(null);
			transaction.Commit();
		}
		#endregion

		#region Context menu
		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
			base.OnCreateContextMenu(menu, v, menuInfo);
			var contextMenuInfo = ((AdapterView.AdapterContextMenuInfo)menuInfo);
			// Header rows give a negative data position and get no context menu entries.
			int dataPosition = this.GetDataItemPosition(contextMenuInfo.Position);
			if (dataPosition < 0)
			{
				return;
			}

			var topicInfo = this.Adapter[dataPosition];

			// Announcements get no context menu entries.
			if (!topicInfo.HasTopic)
			{
				return;
			}
			
			if (topicInfo.Topic.CanEdit)
			{
				menu.Add(Resource.Layout.topic_list, (int)FollowContextMenu.Edit, 0, FollowContextMenu.Edit.ToString());
			}

			// Follow entries appear only for topics that can be followed, and show the opposite of
			// the current follow state.
			if (!topicInfo.Topic.CanFollow)
			{
				return;
			}

			if (topicInfo.Topic.IsFollowing)
			{
				menu.Add(Resource.Layout.topic_list, (int)FollowContextMenu.UnFollow, 1, FollowContextMenu.UnFollow.ToString());
			}
			else
			{
				menu.Add(Resource.Layout.topic_list, (int)FollowContextMenu.Follow, 1, FollowContextMenu.Follow.ToString());
			}
		}

		public override bool OnContextItemSelected(IMenuItem menuItem)
		{
			base.OnContextItemSelected(menuItem);
			// The base result is ignored. Items from any other group, such as `PostFragment`'s
			// `post_list` entries, are declined.
			if (menuItem.GroupId != Resource.Layout.topic_list)
			{
				return false;
			}

			var menuInfo = (AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo;
			// No negative check is needed here, because `OnCreateContextMenu` adds no items for
			// header rows.
			var topicItem = this.Adapter[this.GetDataItemPosition(menuInfo.Position)];

			if (!topicItem.HasTopic)
			{
				return false;
			}

			switch ((FollowContextMenu)menuItem.ItemId)
			{
				case FollowContextMenu.Follow:
					{
						TopicAdapter.FollowTopic(topicItem.Topic, FragmentManager, this.Adapter);
						return true;
					}

				case FollowContextMenu.UnFollow:
					{
						TopicAdapter.UnfollowTopic(topicItem.Topic, this.Adapter);
						return true;
					}

				case FollowContextMenu.Edit:
					{
						// Edit passes the topic's id, title, first post id and follow state, so
						// all four extras are set.
						this.StartTopicEditActivity(topicItem.Id, topicItem.Topic.Title, topicItem.Topic.FirstPostId, topicItem.Topic.IsFollowing);
						return true;
					}
			}

			return false;
		}
		#endregion

		#region actionbar menu
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Follow or Unfollow appears only when the forum allows following; Add topic is always
			// offered.
			if (this.forum.CanFollow)
			{
				NorrimexActionBarMenu.Add(menu, this.forum.IsFollowing ? NorrimexActionMenuItem.Unfollow : NorrimexActionMenuItem.Follow);
			}

			NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.AddTopic);
		}

		public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem menuItem)
		{
			if (base.OnOptionsItemSelected(menuItem))
			{
				return true;
			}

			switch ((NorrimexActionMenuItemId)menuItem.ItemId)
			{
				case NorrimexActionMenuItemId.AddTopic:
					StartTopicEditActivity();
					return true;
			
				case NorrimexActionMenuItemId.Follow:
					this.SetForumFollow(FollowContextMenu.Follow);
					return true;

				case NorrimexActionMenuItemId.Unfollow:
					this.SetForumFollow(FollowContextMenu.UnFollow);
					return true;
			}

			return false;
		}

		void SetForumFollow(FollowContextMenu follow)
		{
			// Delegates to `BoardIndexFragment` with the shared board index adapter. The callback
			// rebuilds the options menu and sets the star from the forum's new follow state.
			BoardIndexFragment.SetForumFollow(
					this.forum,
					follow,
					AdapterFactory.BoardIndexAdapter,
					FragmentManager,
					f =>
					{
						this.SherlockActivity.SupportInvalidateOptionsMenu();
						SetListViewHeaderImage(this.forum.IsFollowing ? Resource.Drawable.star_pink : Resource.Drawable.star_dark_grey);
					});
		}
		#endregion
		
		/// <summary>
		/// Called without arguments, this starts a new topic in the forum. Each argument given adds
		/// its own extra, so editing passes all of them.
		/// </summary>
		private void StartTopicEditActivity(int? topicId = null, String title = null, int? postId = null, bool? isFollowing = null)
		{
			var intent = new Intent(Activity, typeof(TopicEditActivity));
			intent.PutExtra("ForumId", forum.Id);
			
			if (topicId != null)
			{
				intent.PutExtra("TopicId", (int)topicId);
			}

			if (!String.IsNullOrWhiteSpace(title))
			{
				intent.PutExtra("TopicTitle", title);
			}

			if (postId != null)
			{
				intent.PutExtra("TopicPostId", (int)postId);
			}

			if (isFollowing != null)
			{	
				intent.PutExtra("TopicIsFollow", (bool)isFollowing);
			}

			StartActivityForResult(intent, (int)TopicState.Compose);
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			if (requestCode != (int)TopicState.Compose)
			{
				return;
			}

			// A successful compose loads the new topic by its `TopicId` extra, or -1 when absent,
			// on a background task.
			if (resultCode == (int)Result.Ok)
			{
				TaskFactory.StartNew(() => Adapter.LoadNewTopic(data.GetIntExtra("TopicId", -1)), Activity);
			}
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// A new `ForumHeader` copied from the current one is stored under the key that
			// `OnCreate` reads back.
			outState.PutObject(BundleForumHeaderKey, new ForumHeader(this.forum));
		}
	}
}

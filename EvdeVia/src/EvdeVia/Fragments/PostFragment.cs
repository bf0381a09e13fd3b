/*
 * Shows the posts of one topic in a list whose header carries the topic title and a follow star.
 * From that list the user can reply, quote, edit, delete, report and follow. The topic, its
 * preloaded posts, the paging params and a target post id come in through a constructor. They are
 * written to the bundle in `OnSaveInstanceState` and read back in `OnCreate`, so a fragment
 * rebuilt through the empty constructor keeps them. List positions include header views, and
 * `GetAdapterPosition` turns them into adapter indexes before any lookup. Compose, quote and edit
 * all go through `StartPostEditActivity`, and its result loads the new post on a background task.
 */
namespace EvdeVia.Fragments
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Android.App;
	using Android.Content;
	using Android.Graphics.Drawables;
	using Android.OS;
	using Android.Views;
	using Android.Widget;

	using EvdeVia.Activities;
	using EvdeVia.Adapters;
	using EvdeVia.Utils;

	using JalleNia.Mobile.SharedCode.DataAccessLayer;
	using JalleNia.Mobile.SharedCode.DataContract;
	using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

	using String = System.String;

	public class PostFragment : AbstractListFragment<PostListAdapter, Post>
	{
		/// <summary>
		/// Bundle keys shared by `OnSaveInstanceState` and `RestoreDataFromBundle`; both must use
		/// the same key for each field.
		/// </summary>
		private const string BundleTopicKey = "bundleTopicKey";
		private const string BundleTopicDataKey = "bundleTopicPostsKey";
		private const string BundlePagingParamsKey = "bundlePagingParamsKey";
		private const string BundlePostIdKey = "bundlePostIdKey";

		#region member to save and restore state
		private ITopic topic;

		private PagingParams pagingParams;
		private IEnumerable<Post> topicPosts;
		private int postId;
		#endregion

		/// <summary>
		/// With this constructor every field starts empty and can only be filled from the bundle in
		/// `OnCreate`.
		/// </summary>
		public PostFragment()
		{
		}

		/// <summary>
		/// Opens a topic at a given post: the response's posts and paging params are kept so that
		/// `CreateAdapter` can pass them to the adapter, and `postId` drives the scroll in
		/// `OnAfterSetListAdapter`.
		/// </summary>
		public PostFragment(ServiceResponse<Topic> topicData, int postId)
				: this(topicData.Data)
		{
			this.pagingParams = topicData.Pages;
			this.topicPosts = topicData.Data.Posts;
			this.postId = postId;
			this.topic = topicData.Data;
		}

		public PostFragment(ITopic topic)
		{
			this.topic = topic;
		}

		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			this.RestoreDataFromBundle(bundle);
			this.SetHasOptionsMenu(true);
		}

		/// <summary>
		/// A bundled value replaces a field only when it is present; a missing key keeps what the
		/// constructor set. The post id is read only when its key exists, because it is saved only
		/// when positive.
		/// </summary>
		void RestoreDataFromBundle(Bundle bundle)
		{
			if (bundle == null)
			{
				return;
			}

			topicPosts = bundle.GetObject<IEnumerable<Post>>(BundleTopicDataKey) ?? this.topicPosts;
			pagingParams = bundle.GetObject<PagingParams>(BundlePagingParamsKey) ?? this.pagingParams;
			this.topic = bundle.GetObject<Topic>(BundleTopicKey) ?? this.topic;

			if (bundle.ContainsKey(BundlePostIdKey))
			{
				postId = bundle.GetInt(BundlePostIdKey);
			}
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutObject(BundleTopicDataKey, this.topicPosts);
			outState.PutObject(BundlePagingParamsKey, this.pagingParams);
			outState.PutObject(BundleTopicKey, this.topic);

			// A post id of zero or less means there is no target post, so the key is left out and
			// the field keeps its default after restore.
			if (this.postId > 0)
			{
				outState.PutInt(BundlePostIdKey, this.postId);
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.ListLayoutCustomToolbars, container, false);

			// With no topic from either a constructor or the bundle, the fragment pops the back
			// stack but still returns the inflated view.
			if (topic == null)
			{
				FragmentManager.PopBackStack();
				return view;
			}

			SetListViewHeader(inflater, container, view, this.topic.Title, this.topic.IsFollowing);

			return view;
		}

		protected override void OnListViewHeaderIconClick(View source)
		{
			// The header star toggles the follow state to the opposite of the topic's current
			// `IsFollowing`.
			SetFollowTopic(!this.topic.IsFollowing);
		}

		#region Overrides of Fragment
		public override void OnActivityCreated(Bundle bundle)
		{
			base.OnActivityCreated(bundle);
			this.RegisterForContextMenu(this.ListView);
			this.ListView.Divider = null;
			this.ListView.DividerHeight = 0;
		}
		#endregion

		#region Overrides of BaseFragmentListFragment
		protected override PostListAdapter CreateAdapter(Activity context, PostListAdapter currentAdapter)
		{
			// The preloaded overload needs both the posts and the paging params; if either is
			// null, only the topic id is passed.
			if (this.topicPosts == null || this.pagingParams == null)
			{
				return new PostListAdapter(context, currentAdapter, this.topic.Id);
			}

			return new PostListAdapter(context, currentAdapter, this.topic.Id, this.topicPosts, this.pagingParams);
		}

		protected override void OnAfterSetListAdapter()
		{
			// A post id of zero or less means no scrolling is wanted.
			if (this.postId <= 0)
			{
				return;
			}

			// Example: with one header view and the target post at data index 4, the list position
			// is 5. If no post matches, `FindIndex` gives -1 and the position becomes the header
			// count minus one.
			int dataPosition = Adapter.Data.FindIndex(d => d.Id == this.postId);
			int listPosition = dataPosition + this.ListView.HeaderViewsCount;

			ListView.SmoothScrollToPosition(listPosition);
			ListView.SetSelection(listPosition);
		}
		#endregion

		#region options menu
		public override void OnCreateOptionsMenu(Com.Actionbarsherlock.View.IMenu menu, Com.Actionbarsherlock.View.MenuInflater inflater)
		{
			if (this.topic.CanReply)
			{
				NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.Compose);
			}

			if (this.topic.CanFollow)
			{
				NorrimexActionBarMenu.Add(menu, this.topic.IsFollowing ? NorrimexActionMenuItem.Unfollow : NorrimexActionMenuItem.Follow);
			}
		}
		#endregion

		#region context menu
		public enum ContextMenu
		{
			Edit,
			Delete,
			Report
		}

		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
			base.OnCreateContextMenu(menu, v, menuInfo);
			// The context menu position counts header views and is converted to an adapter index
			// before lookup; a header row gives a negative index and gets no menu.
			int index = this.GetAdapterPosition(((AdapterView.AdapterContextMenuInfo)menuInfo).Position);
			if (index < 0)
			{
				return;
			}

			var post = this.Adapter[index];

			// Edit and Delete follow the post's own permissions, while Report is added for every
			// post; the order values 0, 1 and 2 fix their order in the menu.
			if (post.CanEdit)
			{
				menu.Add(Resource.Layout.post_list, (int)ContextMenu.Edit, 0, ContextMenu.Edit.ToString());
			}

			if (post.CanDelete)
			{
				menu.Add(Resource.Layout.post_list, (int)ContextMenu.Delete, 1, ContextMenu.Delete.ToString());
			}

			menu.Add(Resource.Layout.post_list, (int)ContextMenu.Report, 2, ContextMenu.Report.ToString());
		}

		public override bool OnContextItemSelected(IMenuItem menuItem)
		{
			// Delete and Report are handled first. Any other id that is not Edit is declined by
			// returning false.
			switch ((ContextMenu)menuItem.ItemId)
			{
				case ContextMenu.Delete:
					this.DeletePost(menuItem);
					return true;
				case ContextMenu.Report:
					this.ReportPost(menuItem);
					return true;
				default:
					break;
			}

			if ((int)ContextMenu.Edit != menuItem.ItemId)
			{
				return false;
			}

			var menuInfo = (AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo;
			// Edit passes both the post's content and the post itself, so the editor gets the
			// saved post id as well.
			var post = this.Adapter[this.GetAdapterPosition(menuInfo.Position)];
			this.StartPostEditActivity(post.PostContent, post);
			return true;
		}

		private void ReportPost(IMenuItem menuItem)
		{
			var menuInfo = (AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo;

			var intent = new Intent(Activity, typeof(PostReportActivity));
			// The report screen receives the adapter row id from the menu info, cast to int,
			// rather than the list position.
			intent.PutExtra("PostId", (int)menuInfo.Id);
			StartActivity(intent);
		}

		private void DeletePost(IMenuItem menuItem)
		{
			// `dialog` is assigned only after `Show` returns; both button handlers reach it
			// through the closure to dismiss it.
			AlertDialog dialog = null;
			var builder = new AlertDialog.Builder(Activity);

			builder.SetTitle("Confirm delete").SetMessage("You sure you want to delete selected post?").SetPositiveButton(
					"Yes",
					(o, eventArgs) =>
					{
						var menuInfo = (AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo;
						// The service delete runs on a background task. The topic it returns is
						// pushed to the shared topic adapter when one exists, and the toast is
						// posted back to the UI thread.
						TaskFactory.StartNew(
								() =>
								{
									var topic = JalleNiaServiceClient.Factory.Create().DeletePost((int)menuInfo.Id);
									if (AdapterFactory.TopicAdapter != null)
									{
										AdapterFactory.TopicAdapter.SetTopic(topic, false);
									}

									Activity.RunOnUiThread(() => Toast.MakeText(Activity, "Deleted", ToastLength.Short).Show());
								},
								Activity);
						// The row is removed from the list on the UI thread right after the task
						// starts, without waiting for the service call.
						this.Adapter.RemoveAt(this.GetAdapterPosition(menuInfo.Position));
						dialog.Dismiss();
					}).SetNegativeButton(
							"No",
							(sender, args) =>
							{
								dialog.Dismiss();
							});

			dialog = builder.Show();
		}
		#endregion

		/// <summary>
		/// Example: with two header views, list position 2 is adapter index 0, and positions 0 and
		/// 1 give negative indexes.
		/// </summary>
		public int GetAdapterPosition(int position)
		{
			return position - ListView.HeaderViewsCount;
		}

		public override void OnListItemClick(ListView l, View v, int position, long id)
		{
			int index = GetAdapterPosition(position);
			if (index < 0)
			{
				return;
			}

			// Tapping a post starts a reply that quotes that post's text.
			string quotedText = Adapter.GetQuotedText(index);
			this.StartPostEditActivity(quotedText);
		}

		public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem menuItem)
		{
			// A true result from the base class ends handling here.
			if (base.OnOptionsItemSelected(menuItem))
			{
				return true;
			}

			switch ((NorrimexActionMenuItemId)menuItem.ItemId)
			{
				case NorrimexActionMenuItemId.Compose:
					this.StartPostEditActivity();
					break;
				case NorrimexActionMenuItemId.Follow:
					this.SetFollowTopic(true);
					break;
				case NorrimexActionMenuItemId.Unfollow:
					this.SetFollowTopic(false);
					break;
			}

			return false;
		}

		/// <summary>
		/// Uses the shared topic adapter from `AdapterFactory`, or creates one for the topic's
		/// forum when none exists. After the change, the callback rebuilds the options menu so
		/// Follow and Unfollow swap, and sets the header star from the topic's new follow state.
		/// </summary>
		private void SetFollowTopic(bool isFollow)
		{
			if (isFollow)
			{
				TopicAdapter.FollowTopic(
						this.topic,
						FragmentManager,
						AdapterFactory.TopicAdapter ?? AdapterFactory.CreateTopicAdapter(Activity, null, topic.ForumId),
						() =>
						{
							SherlockActivity.SupportInvalidateOptionsMenu();
							SetListViewHeaderImage(this.topic.IsFollowing ? Resource.Drawable.star_pink : Resource.Drawable.star_dark_grey);
						});
			}
			else
			{
				TopicAdapter.UnfollowTopic(
						this.topic,
						AdapterFactory.TopicAdapter ?? AdapterFactory.CreateTopicAdapter(Activity, null, topic.ForumId),
						() =>
						{
							SherlockActivity.SupportInvalidateOptionsMenu();
							SetListViewHeaderImage(this.topic.IsFollowing ? Resource.Drawable.star_pink : Resource.Drawable.star_dark_grey);
						});
			}
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			// Only results of the compose request started by `StartPostEditActivity` are handled.
			if (requestCode != (int)PostFragmentState.Compose)
			{
				return;
			}

			if (resultCode == (int)Result.Ok)
			{
				TaskFactory.StartNew(
						() =>
						{
							// The new post id comes from the `PostId` extra, or -1 when it is
							// absent. After loading, the list scrolls to `Adapter.Count`, the end
							// of the data.
							Adapter.LoadNewPost(data.GetIntExtra("PostId", -1));
							Activity.RunOnUiThread(() => ListView.SmoothScrollToPosition(Adapter.Count));
						},
						Activity);
			}
		}

		/// <summary>
		/// Every launch passes the topic id and its follow state; a quote is added only when it has
		/// non-whitespace text.
		/// </summary>
		private void StartPostEditActivity(String quotedPost = null, Post post = null)
		{
			var intent = new Intent(Activity, typeof(PostEditActivity));
			intent.PutExtra("TopicId", topic.Id);
			intent.PutExtra("IsFollow", this.topic.IsFollowing);

			if (!String.IsNullOrWhiteSpace(quotedPost))
			{
				intent.PutExtra("QuotedPost", quotedPost);
			}

			if (post != null)
			{
				// An edited post is saved to the local repository before launch, and only its id
				// travels in the intent.
				new PostRepository().Save(post);
				intent.PutExtra("PostId", post.Id);
			}

			StartActivityForResult(intent, (int)PostFragmentState.Compose);
		}
	}
}

/*
 * Binds one forum row: its name, its follow icon, a summary line for its sub-forums, the divider
 * below it and, while the forum's IsSubForumsVisible is set, a grid of its sub-forums. The grid
 * sits in a ViewStub. The stub is inflated the first time a bind needs the grid and is then kept.
 * The grid's adapter is loaded on a background task and published on the UI thread. The nested
 * listeners handle follow toggling, opening the first sub-forum and opening the forum's page. Each
 * navigation replaces the activity's content and goes on the back stack.
 */
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using EvdeVia.Fragments;
using EvdeVia.Activities;
using Com.Actionbarsherlock.App;

namespace EvdeVia.Adapters
{
    public class ForumListItemViewHolder : AbstractViewHolder<Forum>
    {
        public TextView ForumName { get; private set; }

        public ImageView FollowImageView { get; private set; }

        /// <summary>
        /// Null until the sub-forums stub is inflated; after that it is kept, since a ViewStub can
        /// be inflated only once.
        /// </summary>
        protected View SubForumsViewInflated { get; private set; }
        protected View SubForumLayoutRoot { get; private set; }

        protected View SubForumLayout { get; private set; }
        protected View FirstSubForumLayout { get; private set; }

        protected View ExpanderLayout { get; private set; }

        public TextView SubForumsCounts { get; private set; }

        public TextView SubForumName { get; private set; }

        public ViewStub SubForumViewStub { get; private set; }

        /// <summary>
        /// SubForumsGridView, SubForumCollapse and ProgressBarSubForums are found inside the
        /// inflated stub, so they stay null until InflateSubForumsViewStub runs.
        /// </summary>
        public GridView SubForumsGridView { get; private set; }

        public LinearLayout SubForumCollapse { get; private set; }

        public ImageView SubForumExpander { get; private set; }
        
        /// <summary>
        /// Assigned only on the UI thread once loading finishes; null means the grid has no data
        /// yet.
        /// </summary>
        public SubForumListAdapter SubForumListAdapter { get; private set; }

        public ProgressBar ProgressBarSubForums { get; private set; }

        public View CustomDivider { get; private set; }

        public ForumListItemViewHolder(FragmentActivity context, Forum data, View view) : base(context, data)
        {
        }

        /// <summary>
        /// Looks up the row's fixed views; the grid views inside the ViewStub are found later, when
        /// it is inflated.
        /// </summary>
        public override void InitViewHolder(View view)
        {
            ForumName = view.FindViewById<TextView>(Resource.Id.TitleText);
            FollowImageView = view.FindViewById<ImageView>(Resource.Id.followLayout);
            SubForumName = view.FindViewById<TextView>(Resource.Id.FirstSubForumTitleText);
            SubForumLayout = view.FindViewById<LinearLayout>(Resource.Id.SubForumLayout);
            SubForumLayoutRoot = view.FindViewById<LinearLayout>(Resource.Id.SubForumRootLayout);
            SubForumsCounts = view.FindViewById<TextView>(Resource.Id.CountSubForumsTextView);
            SubForumExpander = view.FindViewById<ImageView>(Resource.Id.ExpanderView);
            FirstSubForumLayout = view.FindViewById(Resource.Id.FirstSubForumLayout);
            SubForumViewStub = view.FindViewById<ViewStub>(Resource.Id.SubForumsStub);
            ExpanderLayout = view.FindViewById(Resource.Id.SubForumsVisibleLayout);
            CustomDivider = view.FindViewById<View>(Resource.Id.CustomDivider);
        }

        public override void BindViewData(Forum forum)
        {
            ForumName.TextFormatted = Html.FromHtml(forum.Name);
            // The callback rebinds this row with the same forum, so the icon reflects the
            // IsFollowing value the follow request changed.
            FollowImageView.SetOnClickListener(new FollowForumClickListener(forum, Context, f => BindViewData(forum)));
            // Space above the divider in dp; it drops to 0 when the "AND n MORE..." expander line
            // is shown.
            var dividerTopMarginDp = 10;
            
            if (forum.TotalSubForums > 0)
            {
                SubForumLayoutRoot.Visibility = ViewStates.Visible;
                // The one-line summary is hidden while the full sub-forum grid is shown.
                SubForumLayout.Visibility = forum.IsSubForumsVisible ? ViewStates.Gone : ViewStates.Visible;
                if (forum.FirstSubForum != null)
                {
                    SubForumName.TextFormatted = Html.FromHtml(forum.FirstSubForum.Name);
                    // Example: 4 sub-forums give "AND 3 MORE...", a visible expander and a 0 dp
                    // top margin; exactly 1 leaves the count empty, hides the expander row and
                    // keeps 10 dp.
                    if (forum.TotalSubForums > 1)
                    {
                        SubForumsCounts.Text = ("AND " + (forum.TotalSubForums - 1) + " MORE...");
                        SubForumExpander.Visibility = ViewStates.Visible;
                        ExpanderLayout.Visibility = ViewStates.Visible;
                        dividerTopMarginDp = 0;
                    }
                    else
                    {
                        SubForumsCounts.Text = string.Empty;
                        ExpanderLayout.Visibility = ViewStates.Gone;
                    }
                    FirstSubForumLayout.SetOnClickListener(new SubForumNameClickListener(forum.FirstSubForum, this));
                }
                else 
                {
                    // The count is known but the first sub-forum is not, so only the expander text
                    // is shown, and the empty first sub-forum row opens nothing.
                    ExpanderLayout.Visibility = ViewStates.Visible;
                    FirstSubForumLayout.SetOnClickListener(null);
                    SubForumName.Text = string.Empty;
                    SubForumsCounts.Text = "Show " + forum.TotalSubForums + " sub-forums";
                    SubForumExpander.Visibility = ViewStates.Visible;
                }
            }
            else
            {
               ExpanderLayout.Visibility = ViewStates.Gone;
               SubForumLayoutRoot.Visibility = ViewStates.Gone;
            }
            // A new listener is made on each bind so it holds the forum now bound to this reused
            // view.
            var subForumsExpanderClickListener = new SubForumsExpanderClickListener(forum, this);
            ExpanderLayout.SetOnClickListener(subForumsExpanderClickListener);
            // The height is 0 px for a forum flagged IsDividerHidden, such as the last forum of a
            // category in the board index, and 1 px otherwise; only the margin is converted from
            // dp.
            CustomDivider.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                                                                           forum.IsDividerHidden
                                                                               ? 0
                                                                               : 1) {
                                                                                   TopMargin = ActivityExt.Dp2Px(Context, dividerTopMarginDp)
                                                                               };

            // A forum that cannot be followed shows the follow icon even if IsFollowing is set.
            if (forum.CanFollow && forum.IsFollowing)
            {
                FollowImageView.SetImageResource(Resource.Drawable.unfollow);
            }
            else
            {
                FollowImageView.SetImageResource(Resource.Drawable.follow);
            }
            // The collapse control exists only after the stub is inflated; it is rebound because
            // the listener from an earlier bind holds the earlier forum.
            if (SubForumCollapse != null)
            {
                SubForumCollapse.SetOnClickListener(subForumsExpanderClickListener);
            }
            if (forum.IsSubForumsVisible)
            {
                // The first bind that needs the grid inflates the stub and starts loading. Later
                // binds reuse the inflated view and load only if no adapter has been published
                // yet. Otherwise they refill the existing adapter from forum.SubForums, which
                // SetSubForumAdapterAsync fills when it loads.
                if (SubForumsViewInflated == null)
                {
                    InflateSubForumsViewStub(forum, subForumsExpanderClickListener);
                }
                else
                {
                    SubForumsViewInflated.Visibility = ViewStates.Visible;
                    if (SubForumListAdapter == null)
                    {
                        SetSubForumAdapterAsync(forum, SubForumsGridView);
                    }
                    else
                    {
                        // Reset adapter data.
                        SubForumListAdapter.SetSubForums(forum.SubForums);
                    }
                }
            }
            else
            {
                if (SubForumsViewInflated != null)
                {
                    SubForumsViewInflated.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Runs once per view holder, when a bind first needs the grid; the item click handler
        /// added here reads SubForumListAdapter when clicked, so it uses the adapter published
        /// last.
        /// </summary>
        private void InflateSubForumsViewStub(Forum forum, SubForumsExpanderClickListener subForumsExpanderClickListener)
        {
            SubForumsViewInflated = SubForumViewStub.Inflate();
            SubForumsGridView = SubForumsViewInflated.FindViewById<GridView>(Resource.Id.SubForumsGridView);
            SubForumCollapse = SubForumsViewInflated.FindViewById<LinearLayout>(Resource.Id.CollapseSubforumsLayout);
            ProgressBarSubForums = SubForumsViewInflated.FindViewById<ProgressBar>(Resource.Id.ProgressBarSubForums);
            // A grid item opens the sub-forum that was clicked, from the adapter the grid shows.
            SubForumsGridView.ItemClick += (sender, args) => ShowTopics(SubForumListAdapter[args.Position]);
            SubForumCollapse.SetOnClickListener(subForumsExpanderClickListener);
            SetSubForumAdapterAsync(forum, SubForumsGridView);
        }

        /// <summary>
        /// A forum flagged IsCategory opens as a forum list, any other as its topic list; the
        /// fragment replaces the activity's content and goes on the back stack, so Back returns to
        /// the previous screen.
        /// </summary>
        private void ShowTopics(ForumHeader forum)
        {
            SherlockListFragment fragmentToRun;
            if (forum.IsCategory)
            {
                fragmentToRun = new ForumFragment(forum);
            }
            else
            {
                fragmentToRun = new TopicFragment(forum);
            }
            var transaction = ((FragmentActivity)Context).SupportFragmentManager.BeginTransaction();
            transaction.Replace(Android.Resource.Id.Content, fragmentToRun);
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        /// <summary>
        /// The progress bar shows while the new adapter's Init runs on the background task; the
        /// loaded rows are also stored in forum.SubForums, so a later bind can refill an existing
        /// adapter without another load.
        /// </summary>
        private void SetSubForumAdapterAsync(Forum forum, GridView gridView)
        {
            ProgressBarSubForums.Visibility = ViewStates.Visible;
            TaskFactory.StartNew(() =>
                {
                    var newAdapter = new SubForumListAdapter(Context, forum.Id);
                    newAdapter.Init();
                    forum.SubForums = newAdapter.Data;
                    Context.RunOnUiThread(() =>
                        {
                            // Published on the UI thread once loaded, so a rebind never works on a
                            // partly loaded adapter.
                            SubForumListAdapter = newAdapter;
                            // Invisible rather than Gone, so the bar keeps its space in the
                            // layout.
                            ProgressBarSubForums.Visibility = ViewStates.Invisible;
                            gridView.Adapter = newAdapter;
                        });
                }, Context);
        }

        #region Events

        /// <summary>
        /// The nested listeners derive from Java.Lang.Object, which Xamarin.Android requires for
        /// classes that implement Java interfaces such as View.IOnClickListener.
        /// </summary>
        class FollowForumClickListener : Object, View.IOnClickListener
        {
            private readonly ForumHeader forumHeader;
            private readonly Android.App.Activity context;
            private readonly System.Action<ForumHeader> callback;

            public FollowForumClickListener(ForumHeader forumHeader, Android.App.Activity context, System.Action<ForumHeader> callback)
            {
                this.forumHeader = forumHeader;
                this.context = context;
                this.callback = callback;
            }

            /// <summary>
            /// A forum that is being followed gets the UnFollow action, and any other gets the
            /// Follow action.
            /// </summary>
            public void OnClick(View v)
            {
                // The shared board index adapter is refreshed, and the callback redraws this row,
                // which a ForumListAdapter may show instead.
                BoardIndexFragment.SetForumFollow(forumHeader, forumHeader.IsFollowing ? FollowContextMenu.UnFollow : FollowContextMenu.Follow,
                                                  AdapterFactory.BoardIndexAdapter, ((SherlockFragmentActivity)context).SupportFragmentManager, callback);
            }
        }

        class SubForumNameClickListener : Object, View.IOnClickListener
        {
            private readonly ForumHeader forumHeader;
            private readonly ForumListItemViewHolder viewHolder;

            public SubForumNameClickListener(ForumHeader forumHeader, ForumListItemViewHolder viewHolder)
            {
                this.forumHeader = forumHeader;
                this.viewHolder = viewHolder;
            }

            /// <summary>
            /// Opens the sub-forum named in the summary line through ShowTopics, which picks a
            /// forum or topic page by IsCategory.
            /// </summary>
            public void OnClick(View v)
            {
                viewHolder.ShowTopics(forumHeader);
            }
        }

        #endregion

        class SubForumsExpanderClickListener : Object, View.IOnClickListener
        {
            private readonly ForumListItemViewHolder viewHolder;

            public Forum Forum { get; private set; }

            public SubForumsExpanderClickListener(Forum forum, ForumListItemViewHolder viewHolder)
            {
                Forum = forum;
                this.viewHolder = viewHolder;
            }

            /// <summary>
            /// Opens a ForumFragment for the row's forum whatever its IsCategory value and puts it
            /// on the back stack; the expander row and the grid's collapse control both use this
            /// listener.
            /// </summary>
            public void OnClick(View view)
            {
                var transaction = ((FragmentActivity) viewHolder.Context).SupportFragmentManager.BeginTransaction();
                transaction.Replace(Android.Resource.Id.Content, new ForumFragment(Forum));
                transaction.AddToBackStack(null);
                transaction.Commit();
            }
        }
    }
}

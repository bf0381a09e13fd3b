/*
 * Provides a base list fragment that builds its adapter through the abstract CreateAdapter,
 * installs it on the ListView, and passes scroll events to it. OnViewCreated takes one of three
 * paths. It creates and initialises a first adapter, by default inside a TaskFactory.StartNew task
 * and then on the UI thread. It waits for a reinitialising adapter and rebuilds from it. Otherwise
 * it rebuilds from the retained adapter for the new view. Each path ends in SetListAdapter, which
 * does nothing while paused and otherwise signals adapterInitedEvent. Scrolling also shows or
 * hides the header toolbar by comparing the first row's top with the previous event.
 */
using System;
using System.Threading;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Actionbarsherlock.App;
using Com.Google.Analytics.Tracking.Android;
using Java.Security.Interfaces;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Fragments
{
    /// <summary>
    /// T is the concrete adapter type over the entity type TT; the fragment registers itself as the
    /// ListView's scroll listener.
    /// </summary>
    public abstract class AbstractListFragment<T,TT> : SherlockListFragment, AbsListView.IOnScrollListener , IAnalyticAware where T:AbstractNorrimexAdapter<TT> where TT:class, IEntity
    {
        #region Fields and Properties

        /// <summary>
        /// Footer row inflated by SetListAdapter when the new adapter has not loaded all data, and
        /// handed to the adapter on every scroll; otherwise it keeps its earlier value or null.
        /// </summary>
        private View footerView;
        private T adapter;

        /// <summary>
        /// Starts unset and is set by each successful SetListAdapter; it is never reset, so after
        /// the first success WaitForAdapterInitialization returns at once.
        /// </summary>
        private readonly ManualResetEvent adapterInitedEvent = new ManualResetEvent(false);
        /// <summary>
        /// True from OnPause until the next OnResume, OnActivityCreated or OnViewCreated;
        /// SetListAdapter and OnScroll do nothing while it is true.
        /// </summary>
        private bool isPaused;
        /// <summary>
        /// previousTop and previousItemHash hold the first visible child's top and hash code, so
        /// SetExtraToolbarsVisibility can tell which way the list moved.
        /// </summary>
        private int previousTop;
        private int previousItemHash;

        /// <summary>
        /// Direction passed to the adapter on scroll; set by the navigation buttons and by
        /// SetExtraToolbarsVisibility, and left unchanged when that method returns null.
        /// </summary>
        private bool isScrollingUp;

        /// <summary>
        /// currentAdapter is null on first creation and the existing adapter on rebuilds.
        /// </summary>
        protected abstract T CreateAdapter(Android.App.Activity context, T currentAdapter);

        protected virtual bool IsInitAdapterAsync { get { return true; } }
        
        protected bool IsPaused { get { return isPaused; } }

        protected T Adapter
        {
            get { return adapter; }
            set { adapter = value; }
        }

        protected virtual string EmptyText { get { return null; } }
        /// <summary>
        /// Set only by the HTML-header overload of SetListViewHeader; SetListViewHeaderImage
        /// depends on it.
        /// </summary>
        protected View ListHeaderView { get; private set; }

        #endregion

        #region UI Methods

        /// <summary>
        /// Searches the fragment's root view, so it needs the view to exist; a layout without
        /// header_text is silently ignored.
        /// </summary>
        protected void SetViewHeaderText(string header)
        {
            TextView header_text = View.FindViewById<TextView>(Resource.Id.header_text);
            if (header_text != null)
                header_text.Text = header;
        }

        protected void SetViewHeaderImage(int drawableId)
        {
            var image = View.FindViewById<ImageView>(Resource.Id.header_image);
            if (image != null)
                image.SetImageResource(drawableId);
        }


        /// <summary>
        /// Inflates listheader through the activity's inflater, renders headerText as HTML, shows a
        /// full or empty star from isFollowing and routes star clicks to OnListViewHeaderIconClick.
        /// </summary>
        protected void SetListViewHeader(LayoutInflater inflater, ViewGroup container, View view, string headerText, bool isFollowing )
        {
            var list = view.FindViewById<ListView>(Android.Resource.Id.List);
            
            ListHeaderView = Activity.LayoutInflater.Inflate(Resource.Layout.listheader, null);
            var textView = ListHeaderView.FindViewById<TextView>(Resource.Id.header_text);
            
            var followIcon = ListHeaderView.FindViewById<ImageView>(Resource.Id.follow_icon);
            textView.TextFormatted = Html.FromHtml(headerText);
            followIcon.SetImageResource(isFollowing ? Resource.Drawable.ic1_star_full : Resource.Drawable.ic1_star_empty );
            followIcon.Click += (sender, args) => OnListViewHeaderIconClick(followIcon);
            
            list.AddHeaderView( ListHeaderView );
        }

        protected virtual void OnListViewHeaderIconClick(View source)
        {
        }

        /// <summary>
        /// Removes the list dividers and adds headerView as a header row; returns without change
        /// when view has no ListView with the android list id.
        /// </summary>
        protected void SetListViewHeader(View view, LayoutInflater layoutInflater, View headerView)
        {
            var list = view.FindViewById<ListView>(Android.Resource.Id.List);
            if (list == null)
                return;

            list.Divider = null;
            list.DividerHeight = 0;
            list.AddHeaderView(headerView);
        }

        /// <summary>
        /// The header is inflated without attaching it to a parent, because the ListView attaches
        /// header rows itself.
        /// </summary>
        protected void SetListViewHeader(View view, LayoutInflater layoutInflater, int resourceId)
        {
            SetListViewHeader(view, layoutInflater, layoutInflater.Inflate(resourceId, null, attachToRoot: false));
        }

        #endregion 

        #region Overrides

        public override void OnViewCreated(View p0, Bundle p1)
        {
            base.OnViewCreated(p0, p1);
            
            isPaused = false;
            ListView.SetOnScrollListener(this);

            var scrollDownButton = View.FindViewById<ImageButton>(Resource.Id.footer_naviation_button);
            if ( scrollDownButton != null)
            {
                // This button posts to the list: it sets the direction to up, asks the adapter for
                // its first page, jumps to row 0 and hides footer_layout.
                scrollDownButton.Click += (s, e) => ListView.Post(() =>
                    {
                        isScrollingUp = true;
                        if (adapter != null)
                            adapter.LoadFirstPage();

                        ListView.SetSelection(0);
                        SetToolbarVisibility(Resource.Id.footer_layout, ViewStates.Gone);
                    });

                // Looked up only when the footer button exists. It sets the direction to down,
                // asks for the last page, posts the jump to the last row so it runs after this
                // handler returns, and hides header_layout.
                var scrollUpButton = View.FindViewById<ImageButton>(Resource.Id.header_naviation_button);
                if (scrollUpButton != null)
                {
                    scrollUpButton.Click += (s, e) =>
                        {
                            isScrollingUp = false;
                            if (adapter != null)
                                adapter.LoadLastPage();

                            ListView.Post(() => ListView.SetSelection(ListView.Count - 1));
                            SetToolbarVisibility(Resource.Id.header_layout, ViewStates.Gone);
                        };
                }
            }

            // Both calls return true when SetListAdapter has run or has been scheduled, so the
            // rest of the method is skipped.
            if (adapter == null)
            {
                if (IsInitAdapterAsync ? InitAdapterAsync(Activity) : InitAdapter(Activity, SetListAdapter))
                    return;
            }

            // The task waits for the retained adapter to finish, builds a new adapter from it,
            // passes the new one to the old one's CloneAdapter, and installs it on the UI thread.
            if (adapter != null && adapter.IsReinitializing)
            {
                TaskFactory.StartNew(() =>
                    {
                        adapter.WaitForReinitializationToComplete();
                        var newAdapter = CreateAdapter(Activity, adapter);
                        adapter.CloneAdapter(newAdapter);
                        Activity.RunOnUiThread(() => SetListAdapter(newAdapter));
                    }, Activity, null);
                return;
            }

            // Rebuild with a retained adapter: a new adapter is created for the current Activity,
            // passed to the old one's CloneAdapter and installed.
            var tempAdapter = CreateAdapter(Activity, adapter);
            adapter.CloneAdapter(tempAdapter);
            SetListAdapter(tempAdapter);

        }

        public override void OnActivityCreated(Bundle p0)
        {
            base.OnActivityCreated(p0);
            // Retaining the instance keeps fields such as adapter across configuration changes,
            // which lets OnViewCreated rebuild from the existing adapter.
            RetainInstance = true;
            
            this.SetupAnalytics(Activity);

            isPaused = false;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Log.Debug(GetType().Name, "Destroyed fragment with the Id=[{0}]", Id);
        }

        /// <summary>
        /// Blocks until SetListAdapter has succeeded once; called on the UI thread before the
        /// asynchronous path finishes, it would block the thread that SetListAdapter is posted to.
        /// </summary>
        public void WaitForAdapterInitialization()
        {
            adapterInitedEvent.WaitOne();
        }

        public override void OnPause()
        {
            base.OnPause();
            isPaused = true;
        }

        public override void OnResume()
        {
            base.OnResume();
            isPaused = false;
        }

        public override void OnStart()
        {
            base.OnStart();
            
            AnalyticsTracker.SendView(GetType().Name);
        }

        #endregion
        
        #region Virtual Event Methods

        protected virtual void OnAfterSetListAdapter()
        {
        }

        protected virtual void OnBeforeSetListAdapter(T newAdapter)
        {
        }

        #endregion

        #region Helper Methods

        protected void SetListAdapter(T newAdapter)
        {
            // While paused the adapter is discarded with an error log: the field keeps its old
            // value and adapterInitedEvent is not set.
            if (isPaused)
            {
                string debugTag = GetType().Name;
                string invalidationMessage = string.Format("!!!!Fragment [{0}] marked as paused, so can't set an instance of Adapater to the ListView!!!!", debugTag);
                Log.Error(debugTag, invalidationMessage);
                return;
            }

            //FooterView in the Listview appears when list is being scrolled
            if (!newAdapter.IsAllDataLoaded)
            {
                footerView = GetLayoutInflater(Bundle.Empty).Inflate(Resource.Layout.listfooter, null);
                ListView.AddFooterView(footerView);
            }

            #region Synchronized

            // When the same instance is passed back, a fresh one is created from it, so the
            // ListView always receives a new object.
            if (adapter == newAdapter)
                newAdapter = CreateAdapter(Activity, adapter);

            adapter = newAdapter;
            #endregion

            // OnBeforeSetListAdapter runs after the field is updated but before the ListView
            // receives the adapter.
            OnBeforeSetListAdapter(newAdapter);
            ListAdapter = adapter;
            OnAfterSetListAdapter();
            
           
            var s = EmptyText;
            
            // Releases any thread waiting in WaitForAdapterInitialization.
            adapterInitedEvent.Set();
        }

        
        /// <summary>
        /// Returns false without work when an adapter exists. Otherwise it returns true only when
        /// setListAdapter was supplied and called; with no callback the initialised adapter is not
        /// stored.
        /// </summary>
        protected bool InitAdapter(Android.App.Activity context, Action<T> setListAdapter = null)
        {
            if ( adapter != null )
                return false;

            var newAdapter = CreateAdapter(context, adapter);
            if (adapter == null)
            {
                newAdapter.Init();    
            }
            
            if (setListAdapter != null)
            {
                setListAdapter(newAdapter);
                return true;
            }

            return false;

        }

        protected bool InitAdapterAsync(Android.App.Activity context)
        {
            if (adapter != null)
                return false;

            // Returns true as soon as the task is started, before any adapter exists;
            // SetListAdapter is marshalled onto the UI thread.
            TaskFactory.StartNew( () => InitAdapter(context, newAdapter => context.RunOnUiThread(() => SetListAdapter(newAdapter))), context, null );
            return true;
        }

        #endregion
        
        #region Events methods

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            if (adapter == null || IsPaused)
                return;

            //now when the fragment is visible, set extra toolbars visibility
            var scrollingUp = SetExtraToolbarsVisibility(new AbsListView.ScrollEventArgs(view, firstVisibleItem, visibleItemCount, totalItemCount));
            
            // A null result means no direction was detected, so the previous direction is kept.
            if (scrollingUp.HasValue)
                isScrollingUp = scrollingUp.Value;
            
            adapter.ListViewOnScroll(ListView, new AbsListView.ScrollEventArgs(view, firstVisibleItem, visibleItemCount, totalItemCount),
                                    footerView, View.FindViewById(Resource.Id.footer_layout), isScrollingUp);
        }

        /// <summary>
        /// Example: previousTop 0 and the same child now at -40 gives 0 &lt;= -40 false, so
        /// header_layout is hidden and false is returned; a next top of -10 gives -40 &lt;= -10
        /// true, so it is shown and true is returned.
        /// </summary>
        private bool? SetExtraToolbarsVisibility(AbsListView.ScrollEventArgs eventArgs)
        {
            var child = ListView.GetChildAt(0);
            if (child == null)
                return null;

            var firstTop = child.Top;
            var hashCode = child.GetHashCode();
            // No movement, so nothing is toggled.
            if (firstTop == previousTop)
            {
                return null;
            }

            //detect first scroll during resume 
            if (hashCode != previousItemHash)
            {
                // A different child at position 0, for example after a row is recycled, only
                // resets the baseline; toggling resumes on the next event with that child.
                previousItemHash = hashCode;
                previousTop = firstTop;
                return null;
            }

            bool showToolbars = previousTop <= firstTop;
            var visibility = showToolbars ? ViewStates.Visible : ViewStates.Gone;

            SetToolbarVisibility(Resource.Id.header_layout, visibility);
            
            previousTop = firstTop;
            return showToolbars;
        }

        private void SetToolbarVisibility(int resourceId, ViewStates visibility)
        {
            var header = View.FindViewById(resourceId);
            if (header == null)
                return;

            header.Visibility = visibility;
        }

        /// <summary>
        /// Required by IOnScrollListener; scroll state changes are not used.
        /// </summary>
        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
        }

        #endregion


        /// <summary>
        /// Needs the HTML overload of SetListViewHeader to have set ListHeaderView first.
        /// </summary>
        protected void SetListViewHeaderImage(int drawableResourceId)
        {
            var image = ListHeaderView.FindViewById<ImageView>(Resource.Id.follow_icon);
            if (image != null)
                image.SetImageResource(drawableResourceId);
        }

        public Com.Google.Analytics.Tracking.Android.GoogleAnalytics AnalyticsInstance { get; set; }

        public Com.Google.Analytics.Tracking.Android.Tracker AnalyticsTracker { get; set; }
    }
}

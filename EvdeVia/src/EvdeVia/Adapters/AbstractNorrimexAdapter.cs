/*
 * Base list adapter for paged server data. Subclasses supply the first page through InitDataImpl,
 * a layout per item and a view holder per row. The adapter keeps the merged pages in data, a cache
 * of fetched pages keyed by page number, and a record of the page numbers already merged.
 * ListViewOnScroll starts a background load of the next page near the bottom of the list or of the
 * previous page near the top. LoadPage checks the cache before the source, and SetPageData merges
 * the page on the UI thread by appending or prepending. ReinitData refetches the first page and
 * marks its progress with a reset event. GetView recycles rows through view holders kept in each
 * view's Tag.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using JalleNia.Mobile.SharedCode.DataContract;

using EvdeVia.Adapters.Data;
using EvdeVia.Utils;

namespace EvdeVia.Adapters
{
    public class DataInitedEventArgs : System.EventArgs
    {
        public int RecordsLoaded { get; set; }
    }

	/// <summary>
	/// Abstract base class for an ArrayAdapter
	/// </summary>
    public abstract partial class AbstractNorrimexAdapter<T> : BaseAdapter<T>, INorrimexAdapter
        where T : class, IEntity
	{
		#region members

	    /// <summary>
	    /// Holds an index and an item; CanUndo is true whenever this has a value.
	    /// </summary>
	    private System.Tuple<int, T> lastRemovedItem;

	    private readonly Activity context;

		private Task loadMoreDataTask;

		private LayoutInflater inflater;
		/// <summary>
		/// Set after a previous page is prepended. The next upward trigger clears it and returns
		/// without loading.
		/// </summary>
		private bool justLoadedData;

		/// <summary>
		/// True while the list starts at the first page, which blocks loading of earlier pages on
		/// upward scrolls.
		/// </summary>
		protected bool isFirstPageInList;

	    protected bool HasFirstPage
	    {
	        get { return this.cache.HasPage(0); }
	    }


		#endregion members

		public abstract int GetResourceLayout(T dataItem);
		protected abstract PagedData<T> InitDataImpl();
        protected abstract IViewHolder CreateViewHolder(View view, T viewData);

        public System.Action OnDataInited { get; set; }

        /// <summary>
        /// The event starts signalled, so waiters do not block before any reinitialization has
        /// begun.
        /// </summary>
        private readonly System.Threading.ManualResetEvent reinitWaitEvent 
            = new System.Threading.ManualResetEvent(true);

        public bool IsReinitializing
	    {
            // WaitOne(1) waits at most one millisecond, and false means the event is still reset
            // by ReinitData.
            get { return !this.reinitWaitEvent.WaitOne(1); }
	    }

		public bool WaitForReinitializationToComplete()
		{
			// This blocks with no timeout. After a successful load the event is set inside a
			// UI-thread action, so this must not be called on the UI thread while a
			// reinitialization runs.
			return this.reinitWaitEvent.WaitOne();
		}

	    public bool CanUndo
	    {
	        get { return this.lastRemovedItem != null; }
	    }

	    protected AbstractNorrimexAdapter (Activity context)
		{
			this.context = context;
		}

        /// <summary>
        /// The cache, the loaded-page record and the data are assigned, not rebuilt, so the new
        /// adapter starts from this adapter's paging state.
        /// </summary>
        public virtual void CloneAdapter(AbstractNorrimexAdapter<T> newAdapter)
        {
            if (newAdapter == null)
            {
                return;
            }

            newAdapter.data = this.data;
            newAdapter.cache = this.cache;
            newAdapter.justLoadedData = this.justLoadedData;
            newAdapter.isFirstPageInList = this.isFirstPageInList;
            newAdapter.loadedDataPages = this.loadedDataPages;
        }

        protected AbstractNorrimexAdapter(Activity context, AbstractNorrimexAdapter<T> adapter)
            : this(context)
        {

        }

        public Activity Context
        {
            get { return this.context;  }
        }

        /// <summary>
        /// Overridable context for obtaining the LayoutInflater.
        /// </summary>
        protected virtual Context InflaterContext
        {
            get { return this.Context; }
        }

        #region members

        public bool IsAllDataLoaded
        {
            get
            {
                // For example, NextPage 0 or no paging info means all data is loaded, while no
                // data at all gives false.
                return this.data != null && (data.Pages == null || data.Pages.NextPage <= 0);
            }
        }

	    public List<T> Data
	    {
	        get { return this.data.Data;}
	    }

	    protected PagedData<T> data = new PagedData<T> { Data = new List<T>()};

        protected Data.IPageDataCache<T> cache = new PageDataCache<T>();

		/// <summary>
		/// Written by the background loads and read on the UI thread, so it is a concurrent collection.
		/// </summary>
		protected System.Collections.Concurrent.ConcurrentBag<int> loadedDataPages
			= new System.Collections.Concurrent.ConcurrentBag<int>();

		#endregion

		#region BaseAdapter<T> members

		public override int Count
		{
			get { return this.Data.Count; }
		}

		public override T this[int position]   
		{
			get { return this.Data[position]; }
		}

		public override bool HasStableIds
		{
			get { return true; }
		}

		/// <summary>
		/// Stores the fetched page under PreviousPage + 1 when PreviousPage is above 0, and under 0
		/// otherwise. For example, PreviousPage 2 stores it as page 3, and no paging info stores it
		/// as page 0.
		/// </summary>
		protected virtual PagedData<T> InitData()
		{
			this.isFirstPageInList = true;

			var newData = this.InitDataImpl();

			this.cache.StorePage(
				newData.Pages != null && newData.Pages.PreviousPage > 0 ?
					newData.Pages.PreviousPage + 1 : 0,
				newData);

			return newData;
		}

		public override long GetItemId(int position)
		{
			return this.Data[position].Id;
		}

	    public virtual void ReinitData(bool clearDataBeforeRefresh = true)
	    {
            // Callers of WaitForReinitializationToComplete block until the event is set, once the
            // new data is in place or the load has failed.
            this.reinitWaitEvent.Reset();

            // The on-screen list is emptied through a posted UI-thread action while the load below
            // runs on the calling thread.
            if (clearDataBeforeRefresh)
            {
                this.Context.RunOnUiThread(() =>
                {
                    this.data.Data.Clear();
                    this.loadedDataPages.Clear();
                    this.data.Pages = null;

                    this.NotifyDataSetChanged();
                });
            }

            // The cache and the page record are cleared so pages are fetched fresh rather than
            // served from before the refresh.
            this.cache.Clear();
            this.loadedDataPages.Clear();
            PagedData<T> newData;
            try
            {
                // InitData runs on the calling thread. When it throws, the event is set before
                // rethrowing so waiters are not stuck.
                newData = this.InitData();
            }
            catch
            {
                this.reinitWaitEvent.Set();
                throw;
            }

            // The event is set only after the new data is in place and the list has been notified.
            this.Context.RunOnUiThread(() =>
            {
                this.data = newData;
                this.NotifyDataSetChanged();
                this.reinitWaitEvent.Set();
            });
        }

		/// <summary>
		/// Copies the list and paging values into new objects. Later merges change this.data, and
		/// the copies keep them from changing the page that InitData cached.
		/// </summary>
		public void Init()
		{
			var newData = this.InitData();
			this.data = new PagedData<T>
			{
				Data = new List<T>(newData.Data)
			};

		    if (newData.Pages != null)
		    {
		        this.data.Pages = new PagingParams
		        {
		            LastPage = newData.Pages.LastPage,
		            NextPage = newData.Pages.NextPage,
		            PreviousPage = newData.Pages.PreviousPage,
		            TotalItems = newData.Pages.TotalItems,
		            TotalPages = newData.Pages.TotalPages
		        };
		    }

		    // The callback runs on the calling thread after the data is in place.
		    if (this.OnDataInited != null)
		    {
		        this.OnDataInited();
		    }
		}

        /// <summary>
        /// Checks, in order, for loading the next page, then the previous page, then updates the
        /// footer's visibility. A load that starts returns early and skips the footer update.
        /// </summary>
        public void ListViewOnScroll(
            ListView sender,
            AbsListView.ScrollEventArgs eventArgs,
            View footerView,
            View topToolBar,
            bool isScrollingUp)
        {
            if (this.data.Pages != null &&
                !isScrollingUp &&
                this.data.Pages.NextPage > 0)
            {
                // A new load starts only when no earlier load is still running.
                if (this.loadMoreDataTask == null ||
                    this.loadMoreDataTask.IsCompleted ||
                    this.loadMoreDataTask.IsFaulted ||
                    this.loadMoreDataTask.IsCanceled)
                {
                    // For example, first visible item 10, 8 visible items and Count 19 give 18 >
                    // 17, so the load starts when the last visible row is within about two rows of
                    // the end.
                    if ((eventArgs.FirstVisibleItem + eventArgs.VisibleItemCount) > (this.Count - 2))
                    {
                        // A page number already merged is not fetched again.
                        if (this.loadedDataPages.Contains(this.data.Pages.NextPage))
                        {
                            return;
                        }

                        this.loadMoreDataTask = TaskFactory.StartNew(() =>
                        {
                            // Both the fetch and SetPageData run on the background task, and
                            // SetPageData posts the merge to the UI thread.
                            var newData = this.LoadPage(
                                this.data.Pages.NextPage);

                            this.SetPageData(
                                newData,
                                this.data.Pages.NextPage);
                        }, this.Context);

                        return;
                    }
                }
            }

            if (this.data.Pages != null &&
                this.data.Pages.PreviousPage >= 0)
            {
                if (isScrollingUp && !this.isFirstPageInList)
                {
                    if (this.loadMoreDataTask == null ||
                        this.loadMoreDataTask.IsCompleted ||
                        this.loadMoreDataTask.IsFaulted ||
                        this.loadMoreDataTask.IsCanceled)
                    {
                        // For example, first visible item 3 with 8 visible gives -5, so the load
                        // starts when the top is within one screenful.
                        if ((eventArgs.FirstVisibleItem - eventArgs.VisibleItemCount) < 0)
                        {
                            if (this.loadedDataPages.Contains(this.data.Pages.PreviousPage))
                            {
                                return;
                            }

                            if (this.justLoadedData)
                            {
                                this.justLoadedData = false;
                                return;
                            }

                            // The top toolbar shows while the earlier page loads. Both the
                            // completion path and the extra action passed to StartNew hide it
                            // again.
                            if (topToolBar != null)
                            {
                                topToolBar.Visibility = ViewStates.Visible;
                            }

                            this.loadMoreDataTask = TaskFactory.StartNew(() =>
                            {
                                var newData = this.LoadPage(
                                    this.data.Pages.PreviousPage);

                                this.justLoadedData = true;

                                this.SetPageData(
                                    newData,
                                    this.data.Pages.PreviousPage);

                                this.Context.RunOnUiThread(() =>
                                {
                                    if (topToolBar != null)
                                    {
                                        topToolBar.Visibility = ViewStates.Gone;
                                    }

                                    // Rows are inserted above the old ones, so selecting
                                    // newData.Data.Count + 1 moves the view back near the row the
                                    // user was on; for example, 20 prepended rows select position
                                    // 21. Posting lets the list handle the data change first.
                                    sender.Post(() => sender.SetSelection(newData.Data.Count + 1));
                                });
                            },
                                this.Context,
                                () =>
                                {
                                    if (topToolBar != null)
                                    {
                                        topToolBar.Visibility = ViewStates.Gone;
                                    }
                                });

                            return;
                        }
                    }
                }
            }

            // The footer is visible only while a next page exists.
            if (footerView == null)
            {
                return;
            }

            if (this.data.Pages == null || this.data.Pages.NextPage <= 0)
            {
                this.Context.RunOnUiThread(() => footerView.Visibility = ViewStates.Gone);
            }
            else
            {
                this.Context.RunOnUiThread(() => footerView.Visibility = ViewStates.Visible);
            }
        }

        private void StoreCachedPage(int pageNumber, PagedData<T> pageData)
        {
            this.cache.StorePage(pageNumber, pageData);
        }

        private bool TryGetCachedPage(int pageNumber, out PagedData<T> pageData)
        {
            return this.cache.TryGetPage(pageNumber, out pageData);
        }

        /// <summary>
        /// Serves a page from the cache when it is there; otherwise it calls LoadMoreData and
        /// caches the result. Both log lines read Pages, so a page needs paging info.
        /// </summary>
        protected PagedData<T> LoadPage(int pageNumber)
        {
            PagedData<T> loadedData;

            if (this.TryGetCachedPage(pageNumber, out loadedData))
            {
                Log.Debug("AbstractNorrimexAdapter", "Cache hit for the page #{0}. Next page: {1}; Previous page: {2}",
                    pageNumber, loadedData.Pages.NextPage, loadedData.Pages.PreviousPage);

                return loadedData;
            }

            loadedData = this.LoadMoreData(pageNumber);

            this.StoreCachedPage(pageNumber, loadedData);

            Log.Debug("AbstractNorrimexAdapter", "Loaded page #{0} from the source. Next page: {1}; Previous page: {2}",
                pageNumber, loadedData.Pages.NextPage, loadedData.Pages.PreviousPage);

            return loadedData;
        }

		/// <summary>
		/// Loads synchronously on the calling thread and replaces the whole list with the last
		/// page.
		/// </summary>
		public void LoadLastPage()
		{
			if (this.data.Pages == null)
			{
				return;
			}

			var newData = this.LoadPage(this.data.Pages.LastPage);

			// Once the last page is shown, scrolling up may load earlier pages.
			this.isFirstPageInList = false;

			this.SetPageData(newData, this.data.Pages.LastPage, true);
		}

		public void LoadFirstPage()
		{
			if (this.data.Pages == null)
			{
				return;
			}

		    PagedData<T> newData;
            // On a cache miss, InitData fetches page 0 and caches it.
            if (!this.cache.TryGetPage(0, out newData))
            {
                newData = this.InitData();
            }

		    this.SetPageData(newData, 0, true);

			this.isFirstPageInList = true;
		}

		/// <summary>
		/// The page number is recorded at once on the calling thread, so scroll events do not start
		/// the same load again. The merge itself is run as an action, posted to the UI thread by
		/// default.
		/// </summary>
		protected void SetPageData(PagedData<T> pageData, int pageNumber, bool clearExistingData = false, bool runOnUiThread = true)
		{
			this.loadedDataPages.Add(pageNumber);

		    var updateDataAction = new System.Action(() =>
		    {
                // Clearing replaces the paging info with the page's own, so the page becomes the
                // whole list.
                if (clearExistingData)
                {
                    this.data.Data.Clear();
                    this.loadedDataPages.Clear();
                    this.data.Pages = pageData.Pages;
                }

                // A page equal to the next page number is appended (a NextPage of 0 means none, so
                // page 0 is never next); any other page is treated as an earlier page and prepended.
                if ((pageNumber == this.data.Pages.NextPage && pageNumber > 0) || clearExistingData)
                {
                    // Add newloaded data to end of list as new Page
                    this.data.Data.AddRange(pageData.Data);
                    // For example, with NextPage 3, loading page 3 appends it and NextPage becomes
                    // that page's NextPage, which is 4, or 0 at the end.
                    this.data.Pages.NextPage = pageData.Pages.NextPage;
                }
                else
                {
                    // Add new loaded page to beginning of the list
                    this.data.Data.InsertRange(0, pageData.Data);
                    // Taking PreviousPage from the prepended page lets upward loading continue
                    // from it.
                    this.data.Pages.PreviousPage = pageData.Pages.PreviousPage;
                }

                this.NotifyDataSetChanged();
            });

            if (runOnUiThread)
            {
                this.Context.RunOnUiThread(updateDataAction);
            }
            else
            {
                updateDataAction();
            }
		}

		#endregion 

		#region Public Methods

        /// <summary>
        /// An id that is not found leaves the list unchanged, and only the first match is removed.
        /// </summary>
        public void RemoveById(int id)
        {
			var index = this.Data.FindIndex(d => d.Id == id);

			if (index < 0)
			{
				return;
			}

			this.RemoveAt(index);
        }

        public void Remove(T dataItem)
        {
			// IndexOf uses Equals and finds the first occurrence only.
			var index = this.Data.IndexOf(dataItem);

			if (index > -1)
			{
				RemoveAt(index);
			}
        }
		#endregion

		#region Private helper methods

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
            var dataItem = this.Data[position];

            // The layout is chosen per item, so one list can mix row layouts.
            return this.GetView(convertView, parent, dataItem, GetResourceLayout(dataItem));
		}

	    protected virtual View GetView(View view, ViewGroup parent, T dataItem, int resource)
	    {
            if (dataItem == null)
            {
                throw new System.NullReferenceException("dataItem can't be null!");
            }

            IViewHolder viewHolder;
			if (view == null)
			{
                // The inflater is created once, on first use, from InflaterContext.
                if (this.inflater == null)
                {
                    this.inflater = (LayoutInflater)this.InflaterContext.GetSystemService(Android.Content.Context.LayoutInflaterService);
                }

				view = this.inflater.Inflate(resource, parent, false);
                // A new row's holder is created, initialized, stored in Tag and bound. A recycled
                // row reuses the holder from its Tag.
                viewHolder = this.CreateViewHolder(view, dataItem);
				viewHolder.InitViewHolder(view);
				view.Tag = viewHolder;
                this.BindViewHolder(dataItem, viewHolder);

				return view;
			}

			viewHolder = (IViewHolder)view.Tag;

            this.BindViewHolder(dataItem, viewHolder);
			return view;
		}

	    protected virtual void BindViewHolder(T dataItem, IViewHolder viewHolder)
	    {
	        viewHolder.BindViewData(dataItem);
	    }

	    #endregion
	}
}

/*
 * Lists the posts of one topic, loaded page by page from the post repository. It either starts
 * empty and fetches page 0, or starts from a page already returned by a service call. In that case
 * the first data load caches that page and also pulls one neighbouring page, so the list covers
 * more than one page. Single posts can also be refreshed or added by id.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    public class PostListAdapter : AbstractNorrimexAdapter<Post>
    {
        private int topicId;
        /// <summary>
        /// True only until the first InitDataImpl consumes the supplied page; later reloads go to
        /// the repository.
        /// </summary>
        private bool isCreateFromServiceResponse = false;

        public PostListAdapter(Activity context, PostListAdapter currentAdapter, int topicId)
            : base(context, currentAdapter)
        {
            this.topicId = topicId;
        }

        public PostListAdapter(Activity context, PostListAdapter currentAdapter, int topicId, IEnumerable<Post> topicPosts, PagingParams pagingParams)
            : this(context, currentAdapter, topicId)
        {
            data = new PagedData<Post> { Data = new List<Post>(topicPosts), Pages = pagingParams };
            isCreateFromServiceResponse = true;
        }

        public void SetTopicId(int newTopicId)
        {
            // An unchanged id does nothing, so the list is not reloaded.
            if (newTopicId == topicId)
            {
                return;
            }
            topicId = newTopicId;
            ReinitData(true);
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<Post> newAdapter)
        {
            base.CloneAdapter(newAdapter);
            ((PostListAdapter)newAdapter).topicId = topicId;
        }

        protected override IViewHolder CreateViewHolder(View view, Post viewData)
        {
            return new PostListViewItemHolder(Context, viewData);
        }

        public override int GetResourceLayout(Post dataItem)
        {
            return Resource.Layout.list_item_post_simple;
        }

        protected override PagedData<Post> InitData()
        {
            // Set before the load so InitDataImpl can clear it when the supplied page is not page
            // 0.
            isFirstPageInList = true;
            return InitDataImpl();
        }

        protected override PagedData<Post> InitDataImpl()
        {
            if (isCreateFromServiceResponse && data != null)
            {
                isCreateFromServiceResponse = false;
                var currentPageNumber = data.Pages != null ? data.Pages.CurrentPage : 0;
                cache.StorePage(currentPageNumber, data);
                loadedDataPages.Add(currentPageNumber);
                isFirstPageInList = currentPageNumber == 0;
                var pagingParams = data.Pages;
                // For a later page, nextPageNumber is read before SetPageData, so the forward link
                // stays that of the supplied page, while the counts and the backward link come
                // from the loaded previous page. Example: a supplied page 3 with PreviousPage 2
                // and NextPage 4 loads page 2 and ends with NextPage 4 and the PreviousPage of
                // page 2.
                if (!isFirstPageInList)
                {
                    var nextPageNumber = pagingParams.NextPage;
                    var previousPage = LoadPage(data.Pages.PreviousPage);
                    SetPageData(previousPage, data.Pages.PreviousPage, false, false);
                    data.Pages = new PagingParams
                    {
                        LastPage = previousPage.Pages.LastPage,
                        NextPage = nextPageNumber,
                        PreviousPage = previousPage.Pages.PreviousPage,
                        TotalItems = previousPage.Pages.TotalItems,
                        TotalPages = previousPage.Pages.TotalPages
                    };
                }
                else if (data.Pages != null && data.Pages.NextPage > 0)
                {
                    var nextPage = LoadPage(data.Pages.NextPage);
                    SetPageData(nextPage, data.Pages.NextPage, false, false);
                    // pagingParams still holds the supplied page's paging object, so the backward
                    // link is restored from it even if SetPageData replaced data.Pages.
                    data.Pages.PreviousPage = pagingParams.PreviousPage;
                }
                return data;
            }

            var result = new PostRepository().GetPosts(topicId);
            cache.StorePage(0, result);
            loadedDataPages.Add(0);
            return result;
        }

        protected override PagedData<Post> LoadMoreData(int? pageNumber)
        {
            // A null page number means the page after the current one.
            return new PostRepository().GetPosts(topicId, pageNumber ?? this.data.Pages.NextPage);
        }

        public void LoadNewPost(int postId)
        {
            var post = new JalleNia.Mobile.SharedCode.DataAccessLayer.PostRepository().Get(postId);
            int postIndex = Data.FindIndex(p => p.Id == post.Id);
            // A post missing from the list while later pages remain is not appended; the last page
            // is loaded instead.
            if (postIndex < 0 && data.Pages != null && data.Pages.NextPage > 0)
            {
                LoadLastPage();
                return;
            }

            // postIndex was found before the hop to the UI thread; -1 appends the post at the end.
            Context.RunOnUiThread(() =>
            {
                if (postIndex > -1)
                {
                    Data[postIndex] = post;
                }
                else
                {
                    Data.Add(post);
                }
                NotifyDataSetChanged();
            });
        }

        public string GetQuotedText(int postIndex)
        {
            return PostService.GetQuotedPostContent(this[postIndex]);
        }
    }
}

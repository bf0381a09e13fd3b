/*
 * Lists global search results as a single list with four row kinds: group headers, topics, members
 * and dividers. DoSearch flattens each page from SearchGlobal. Every group with at least one
 * result adds a header row, unless a matching header is already in Data, followed by its results.
 * The discriminator of each row picks its view type, its layout and its holder, and those three
 * switches must stay in step. Search stores a new query and filter and reloads. CloneAdapter
 * carries the query state over to a new adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Adapters
{
    public class SearchAdapter : AbstractNorrimexAdapterUnion<SearchResultUnion<IHasTypeDiscriminator>>
    {
        private string searchQuery;
        private string application;
        private string content;
        /// <summary>
        /// Starts empty, but the five-argument constructor and CloneAdapter assign the caller's
        /// dictionary itself, so the adapters then share one instance.
        /// </summary>
        private Dictionary<string, string> searchParameters = new Dictionary<string, string>();

        public SearchAdapter(Activity context, string searchQuery) : base(context)
        {
            this.searchQuery = searchQuery;
        }

        public SearchAdapter(Activity context, string searchQuery, string application, string content, Dictionary<string, string> searchParameters) :
            base(context)
        {
            this.searchQuery = searchQuery;
            this.application = application;
            this.content = content;
            this.searchParameters = searchParameters;
        }
        
        /// <summary>
        /// Matches the four values, 0 to 3, that GetItemViewType can return.
        /// </summary>
        public override int ViewTypeCount
        {
            get { return 4; }
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<SearchResultUnion<IHasTypeDiscriminator>> newAdapter)
        {
            base.CloneAdapter(newAdapter);
            var newSearchAdapter = (SearchAdapter)newAdapter;
            newSearchAdapter.searchQuery = searchQuery;
            newSearchAdapter.application = application;
            newSearchAdapter.content = content;
            newSearchAdapter.searchParameters = searchParameters;
        }

        /// <summary>
        /// SearchResult maps to 0, Topic to 1 and Member to 2. Any other discriminator, including
        /// the Unknown of SearchGroupDivider, maps to 3.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            switch (Data[position].Discriminator)
            {
                case TypeDiscriminator.SearchResult:
                    return 0;
                case TypeDiscriminator.Topic:
                    return 1;
                case TypeDiscriminator.Member:
                    return 2;
                default:
                    return 3;
            }
        }

        public override int GetResourceLayout(SearchResultUnion<IHasTypeDiscriminator> dataItem)
        {
            switch (dataItem.Discriminator)
            {
                case TypeDiscriminator.Member:
                    return Resource.Layout.SearchMemberListItem;
                case TypeDiscriminator.Topic:
                    return Resource.Layout.ForumTopicListItem;
                case TypeDiscriminator.SearchResult:
                    return Resource.Layout.SearchResultGroupListItem;
                default:
                    return Resource.Layout.SearchResultGroupDividerListItem;
            }
        }

        protected override PagedData<SearchResultUnion<IHasTypeDiscriminator>> InitDataImpl()
        {
            return DoSearch(searchQuery);
        }

        protected override PagedData<SearchResultUnion<IHasTypeDiscriminator>> LoadMoreData(int? pageNumber)
        {
            return DoSearch(searchQuery, pageNumber);
        }

        /// <summary>
        /// Data is cast by discriminator. Topics get this adapter for their follow listener. Under
        /// the default case only a SearchGroupDivider gets a holder, and any other type throws
        /// NotSupportedException.
        /// </summary>
        protected override IViewHolder CreateViewHolder(View view, SearchResultUnion<IHasTypeDiscriminator> viewData)
        {
            switch (viewData.Discriminator)
            {
                case TypeDiscriminator.SearchResult:
                    return new SearchResultGroupViewHolder(Context, (SearchResult)viewData.Data, view);
                case TypeDiscriminator.Topic:
                    return new TopicListItemViewHolder(Context, (ITopic)viewData.Data, view, this);
                case TypeDiscriminator.Member:
                    return new SearchResultMemberViewHolder(Context, (IMember)viewData.Data, view);
                default:
                    var divider = viewData.Data as SearchGroupDivider;
                    if (divider != null)
                    {
                        return new SearchGroupDividerViewHolder(Context, divider, view);
                    }
                    
                    throw new NotSupportedException(string.Format("Discriminator {0} is not supported! Check SearchAdapter.CreateViewHolder implementation!", viewData.Discriminator));
            }
        }

        /// <summary>
        /// The application defaults to "global". The searchParameters dictionary is kept from
        /// construction or cloning.
        /// </summary>
        public void Search(string searchQuery, string application = "global", string content = null)
        {
            this.searchQuery = searchQuery;
            this.application = application;
            this.content = content;
            ReinitData(true);
        }

        /// <summary>
        /// pageNumber is passed straight to SearchGlobal, with null for the initial load. The
        /// service's paging values are returned unchanged, while Data holds the flattened rows.
        /// </summary>
        private PagedData<SearchResultUnion<IHasTypeDiscriminator>> DoSearch(string query, int? pageNumber = null)
        {
            var resultList = new List<SearchResultUnion<IHasTypeDiscriminator>>();
            var results = JalleNiaServiceClient.Factory.Create().SearchGlobal(query, application, content, pageNumber, searchParameters);
            var searchGroups = results.Data;
            
            // Aggregate threads one list through AddSearchResult for each group. For example,
            // groups A with three results, B with zero and C with two give A's header, a1, a2, a3,
            // C's header, c1, c2. B is dropped and no header is already loaded.
            resultList = searchGroups.Where(searchGroup => searchGroup.TotalResults > 0).Aggregate(resultList, AddSearchResult);

            return new PagedData<SearchResultUnion<IHasTypeDiscriminator>> { Data = resultList, Pages = results.Pages };
        }

        private List<SearchResultUnion<IHasTypeDiscriminator>> AddSearchResult(List<SearchResultUnion<IHasTypeDiscriminator>> resultList, SearchResult searchResult)
        {
            // Only rows already in Data are checked, not resultList. A later page that continues a
            // loaded group therefore adds its results without a second header. The && stops the
            // casts from running on rows of another kind.
            var groupExists = Data.Any(r => r.Data.Discriminator == searchResult.Discriminator &&
                                             ((SearchResult)r.Data).Application == searchResult.Application &&
                                             ((SearchResult)r.Data).ContentType == searchResult.ContentType);

            if (!groupExists)
            {
                resultList.Add(new SearchResultUnion<IHasTypeDiscriminator>(searchResult));
            }

            resultList.AddRange(searchResult.Results.Select(sr => new SearchResultUnion<IHasTypeDiscriminator>(sr)));

            return resultList;
        }
    }
}

using System.Collections.Generic;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters.Data
{
    /// <summary>
    /// Keeps fetched pages keyed by page number; storing the same number again replaces the earlier
    /// entry.
    /// </summary>
    public class PageDataCache<TT> : IPageDataCache<TT> where TT : IEntity
    {
        private readonly Dictionary<int, PagedData<TT>> cache = new Dictionary<int, PagedData<TT>>();

        public bool TryGetPage(int pageNumber, out PagedData<TT> pageData)
        {
            // A copy is handed out, so that changes to the caller's page do not change the cached one.
            if (!cache.TryGetValue(pageNumber, out pageData))
            {
                return false;
            }

            pageData = Copy(pageData);
            return true;
        }

        public void StorePage(int pageNumber, PagedData<TT> pageData)
        {
            // The item list and the paging values are copied so that later changes to the caller's
            // page do not change the cached page; the items themselves are shared.
            cache[pageNumber] = Copy(pageData);
        }

        private static PagedData<TT> Copy(PagedData<TT> pageData)
        {
            var pages = pageData.Pages;
            return new PagedData<TT>
            {
                Data = new List<TT>(pageData.Data),
                Pages = pages == null ? null : new PagingParams
                {
                    TotalItems = pages.TotalItems,
                    TotalPages = pages.TotalPages,
                    NextPage = pages.NextPage,
                    PreviousPage = pages.PreviousPage,
                    LastPage = pages.LastPage,
                    CurrentPage = pages.CurrentPage
                }
            };
        }

        public bool HasPage(int pageNumber)
        {
            return cache.ContainsKey(pageNumber);
        }

        public void Clear()
        {
            cache.Clear();
        }
    }
}

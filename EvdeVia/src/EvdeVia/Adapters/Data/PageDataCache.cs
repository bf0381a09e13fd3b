using System.Collections.Generic;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters.Data
{
    /// <summary>
    /// Keeps fetched pages keyed by page number; storing the same number again replaces the earlier
    /// entry.
    /// </summary>
    public class PageDataCache<T> : IPageDataCache<T> where T : IEntity
    {
        private readonly Dictionary<int, PagedData<T>> cache = new Dictionary<int, PagedData<T>>();

        public bool TryGetPage(int pageNumber, out PagedData<T> pageData)
        {
            // A copy is handed out, so that changes to the caller's page do not change the cached one.
            if (!cache.TryGetValue(pageNumber, out pageData))
            {
                return false;
            }

            pageData = Copy(pageData);
            return true;
        }

        public void StorePage(int pageNumber, PagedData<T> pageData)
        {
            // The item list and the paging values are copied so that later changes to the caller's
            // page do not change the cached page; the items themselves are shared.
            cache[pageNumber] = Copy(pageData);
        }

        private static PagedData<T> Copy(PagedData<T> pageData)
        {
            var pages = pageData.Pages;
            return new PagedData<T>
            {
                Data = new List<T>(pageData.Data),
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

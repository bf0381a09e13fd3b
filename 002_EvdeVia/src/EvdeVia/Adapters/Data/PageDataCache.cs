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
            return cache.TryGetValue(pageNumber, out pageData);
        }

        public void StorePage(int pageNumber, PagedData<TT> pageData)
        {
            // The item list is copied so that later changes to the caller's list do not change the
            // cached page; the items themselves are shared.
            cache[pageNumber] = new PagedData<TT> { Data = new List<TT>(pageData.Data), Pages = pageData.Pages };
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

/*
 * Per-page cache keyed by page number, holding PagedData for one IEntity type; TryGetPage combines
 * the lookup and the fetch.
 */
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters.Data
{
    public interface IPageDataCache<T> where T : IEntity
    {
        bool TryGetPage(int pageNumber, out PagedData<T> pageData);

        void StorePage(int pageNumber, PagedData<T> pageData);

        bool HasPage(int pageNumber);

        void Clear();
    }
}

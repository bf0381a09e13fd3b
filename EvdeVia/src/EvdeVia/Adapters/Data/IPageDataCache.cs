using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters.Data
{
    /// <summary>
    /// Per-page store for paged results, keyed by page number.
    /// </summary>
    public interface IPageDataCache<TT> where TT : IEntity
    {
        /// <summary>
        /// Returns false and leaves pageData default when the page is not stored.
        /// </summary>
        bool TryGetPage(int pageNumber, out PagedData<TT> pageData);

        void StorePage(int pageNumber, PagedData<TT> pageData);

        bool HasPage(int pageNumber);

        void Clear();
    }
}

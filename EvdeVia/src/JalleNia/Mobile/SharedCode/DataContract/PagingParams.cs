/*
 * Page counters reported with a paged result: totals plus the current, previous, next and last
 * page numbers.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class PagingParams
    {
        public int TotalItems { get; set; }
        public int TotalPages { get; set; }
        public int NextPage { get; set; }
        public int PreviousPage { get; set; }
        public int LastPage { get; set; }
        public int CurrentPage { get; set; }
    }
}

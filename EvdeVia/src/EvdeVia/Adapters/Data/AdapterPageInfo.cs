/*
 * Holds a page number with its start and end positions.
 */
namespace EvdeVia.Adapters.Data
{
    public class AdapterPageInfo
    {
        public int StartPosition { get; set; }
        public int EndPosition { get; set; }
        public int PageNumber { get; set; }
    }
}

/*
 * Generic attachment row linked to a post through PostId, with a Url of type T.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Attachment<T> : BaseEntity //joined to = post
    {
        public int PostId { get; set; }
        public T Url { get; set; }
        public string Name { get; set; }
    }
}

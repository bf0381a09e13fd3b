using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    public static class PostService
    {
        /// <summary>
        /// The quote a reply starts with, in the form the message reply uses:
        /// [quote name='Ann' timestamp='1380000000']text[/quote].
        /// </summary>
        public static string GetQuotedPostContent(Post post)
        {
            return "[quote name='" + (post.Author != null ? post.Author.Name : string.Empty) + "' timestamp='" +
                post.PostDate + "']" + (post.RawContent ?? post.PostContent) + "[/quote]";
        }
    }
}

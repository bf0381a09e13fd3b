/*
 * Entity kinds; Category is 0, the default, and Unknown is last.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public enum TypeDiscriminator
    {
        Category,

        Forum,

        Member,

        Topic,

        Post,

        SearchResult,

        Unknown

    }
}

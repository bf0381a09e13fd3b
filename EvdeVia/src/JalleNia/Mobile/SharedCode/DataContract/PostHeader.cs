using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    /// <summary>
    /// The preview of a post shown in topic lists; an Id of 0 means there is no preview.
    /// </summary>
    [Table("Post")]
    public class PostHeader : BaseEntity
    {
        public string PostContent { get; set; }
        public int PostDate { get; set; }
        [Ignore]
        public MemberHeader Author { get; set; }
    }
}

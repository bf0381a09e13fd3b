/*
 * Image metadata stored in the Photo table. MemberHeader.PhotoId refers to its Id.
 */
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    [Table("Photo")]
    public class Photo : BaseEntity
    {
        public bool HasPhoto { get; set; }
        public string PhotoUrl { get; set; }
        public int PhotoWidth { get; set; }
        public int PhotoHeight { get; set; }
        public string PhotoType { get; set; }
    }
}

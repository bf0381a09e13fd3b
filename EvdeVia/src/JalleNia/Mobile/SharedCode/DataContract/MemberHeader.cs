/*
 * Minimal member row in the Member table: a name and an optional photo, with PhotoId kept in step
 * by the Photo setter.
 */
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    [Table("Member")]
    public class MemberHeader: BaseEntity, IMemberHeader
    {
		private Photo photo;
		public string Name { get; set; }

		[Ignore]
		[JalleNia.Mobile.SharedCode.DataAccessLayer.ForeignKey(typeof(Photo), "PhotoId")]
		public Photo Photo
		{
			get { return photo; }
			set { photo = value;
			// Assigning null clears PhotoId too.
			this.PhotoId = value == null ? (int?)null : value.Id; }
		}

        public int? PhotoId { get; set; }

        public override string ToString()
        {
            // A null Name formats as an empty string, not null.
            return string.Format("{0}", Name);
        }
    }
}

/*
 * Forum summary stored in the Forum table, with a fixed Forum discriminator.
 */
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    [Table("Forum")]
	public class ForumHeader: BaseEntity, IHasTypeDiscriminator, IFollowable
	{
		public string Name { get; set; }
		public bool IsFollowing { get; set; }
		public bool CanFollow { get; set; }
		public bool IsCategory { get; set; }

        public TypeDiscriminator Discriminator
        {
            get { return TypeDiscriminator.Forum; }
        }

        public ForumHeader()
        {
        }
        /// <summary>
        /// Copies only the five header fields, so a Forum passed in loses its extra data. A null
        /// argument throws.
        /// </summary>
        public ForumHeader(ForumHeader inst)
        {
            this.Id = inst.Id;
            this.Name = inst.Name;
            this.IsFollowing = inst.IsFollowing;
            this.CanFollow = inst.CanFollow;
            this.IsCategory = inst.IsCategory;
        }
	}
}

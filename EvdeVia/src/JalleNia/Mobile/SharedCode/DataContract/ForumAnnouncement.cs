/*
 * Join row linking one forum (FirstKey) to one announcement (OtherKey), with its own
 * auto-increment Id.
 */
using SQLite;
using JalleNia.Mobile.SharedCode.DataAccessLayer;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class ForumAnnouncement : IEntity, IMany2ManyRelation
	{
		[Many2ManyKey(typeof(Forum))]
		public int FirstKey { get; set; }
		[Many2ManyKey(typeof(Announcement))]
		public int OtherKey { get; set; }
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }
	}
}

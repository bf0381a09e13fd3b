/*
 * Topic row in the Topic table, holding only its title.
 */
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	[Table("Topic")]
	public class TopicHeader : BaseEntity
	{
		public string Title { get; set; }
	}
}

/*
 * Holds either a topic or an announcement for one mixed list. HasTopic decides everything:
 * Discriminator is 0 for a topic and 1 for an announcement, and Id and Data come from whichever is
 * held.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class TopicAnnouncement: IEntity, IUnion
	{
		public TopicAnnouncement(Topic topic)
		{
			this.Topic = topic;
		}

		public TopicAnnouncement(Announcement announcement)
		{
			this.Announcement = announcement;
		}

		public Topic Topic { get; private set; }
		public Announcement Announcement { get; private set; }

		public bool HasTopic
		{
			get { return Topic != null; }
		}

		#region IEntity
		public int Id
		{
			get
			{
				// With no topic this reads Announcement, so a null argument to either constructor
				// makes Id throw.
				return HasTopic ? Topic.Id: Announcement.Id;
			}
			set { }
		}
		#endregion

		#region IUnion
		public int Discriminator
		{
			get { return HasTopic ? 0 : 1; }
		}

		public object Data
		{
			get { return HasTopic ? (object)Topic : Announcement; }
		}
		#endregion
	}
}

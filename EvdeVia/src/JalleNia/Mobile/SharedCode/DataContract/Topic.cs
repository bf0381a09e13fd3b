/*
 * Full topic record extending TopicHeader. Starter, LastPoster, Posts and Preview are
 * Ignore-marked, so only scalar columns persist. Unlike Forum, there are no id columns for Starter
 * or LastPoster, so they are not restored from the database. Dates are integers.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Topic: TopicHeader, ITopic
    {
        #region Properties

        /// <summary>
        /// Gets or sets state of the topic.
        /// </summary>
        public string State { get; set; }

        public int OpenTime { get; set; }
        public int CloseTime { get; set; }
        public bool IsApproved { get; set; }
        public bool IsPinned { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsHidden { get; set; }
        public bool IsArchived { get; set; }
        public bool IsFollowing { get; set; }
        public bool CanEdit { get; set; }
        public bool CanReply { get; set; }
        public bool CanFollow { get; set; }
		public int TotalPosts { get; set; }
		public int QueuedPosts { get; set; }
		public int DeletedPosts {get;set;}
        public bool HasUnreadPosts { get; set; }
		public bool HasAttachments { get; set; }
		public int Views { get; set; }
		public string MovedTo { get; set; }
		public int MovedOn { get; set; }
		public int FirstPostId { get; set; }
		public int Rating { get; set; }
		public int RatingHits { get; set; }

		[SQLite.Ignore]
		public MemberHeader Starter { get; set; }
		public int StartDate { get; set; }
		[SQLite.Ignore]
		public MemberHeader LastPoster { get; set; }
		public string PollState { get; set; }
		public int LastVote { get; set; }
        /// <summary>
        /// This is the key Forum.Topics matches topics on.
        /// </summary>
        public int ForumId { get; set; }
		[SQLite.Ignore]
		public List<Post> Posts { get; set; }
		[SQLite.Ignore]
		public PostHeader Preview { get; set; }
        #endregion
    }
}

/*
 * A single settable shape carrying both topic and member fields, so one search list can hold
 * either kind of hit. SearchResult writes Discriminator on each item in its Results when its
 * Application changes or new Results arrive after Application is set, and readers branch on that
 * value to choose which fields to use. Nothing here keeps the two field groups apart; every
 * property is an independent auto-property.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	/// <summary>
	/// One flat shape for a search hit that may be either a topic or a member. The Discriminator,
	/// set by SearchResult, says which group of fields is meaningful.
	/// </summary>
	public class SearchResultItem : ITopic, IMember, IHasTypeDiscriminator
	{
		/// <summary>
		/// The interface view returns the settable property, so both views always agree.
		/// </summary>
		TypeDiscriminator IHasTypeDiscriminator.Discriminator
		{
			get
			{
				return this.Discriminator;
			}
		}

		/// <summary>
		/// Settable so SearchResult can tag hits after they are built: Topic for "forums", Member
		/// for "users", Unknown for anything else. Until tagged it holds the enum's default value.
		/// </summary>
		public TypeDiscriminator Discriminator { get; set; }

		#region Topic specific properties
		/// <summary>
		/// Topic fields from here on are only meaningful when Discriminator is Topic.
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
		public int DeletedPosts { get; set; }
		public bool HasUnreadPosts { get; set; }
		public bool HasAttachments { get; set; }
		public int Views { get; set; }
        public string MovedTo { get; set; }
        public int MovedOn { get; set; }
		public int FirstPostId { get; set; }
		public int Rating { get; set; }
		public int RatingHits { get; set; }
		public MemberHeader Starter { get; set; }
		public int StartDate { get; set; }
		public MemberHeader LastPoster { get; set; }
		public string PollState { get; set; }
		public int LastVote { get; set; }

        public int ForumId { get; set; }
		public List<Post> Posts { get; set; }
		public PostHeader Preview { get; set; }
		public string Title { get; set; }


		#endregion

		#region IEntity

		/// <summary>
		/// Id and Name are shared by both kinds, so they are usable whatever Discriminator holds.
		/// </summary>
		public int Id { get; set; }
        public string Name { get; set; }
		#endregion

        #region IMemberHeader Implementation
        public Photo Photo { get; set; }
        /// <summary>
        /// Photo and PhotoId are separate auto-properties; setting one does not change the other.
        /// </summary>
        public int? PhotoId { get; set; }

		#endregion

		#region IMember Implementer

		/// <summary>
		/// Member fields from here on are only meaningful when Discriminator is Member.
		/// </summary>
		public string SecondaryGroups { get; set; }
		public int JoinDate { get; set; }
		public int LastPostDate { get; set; }
		public int LastVisitDate { get; set; }
		public int LastActivityDate { get; set; }
		public int TotalProfileViews { get; set; }
		public bool DaylightSavingsOn { get; set; }
		public int WarningLevel { get; set; }
		public int LastWarningDate { get; set; }
		public bool IsRestricted { get; set; }
		public bool RequiresModeration { get; set; }
		public bool IsBanned { get; set; }
		public bool ShowSignatures { get; set; }
		public bool ShowImages { get; set; }
		public int BdayMonth { get; set; }
		public int BdayDay { get; set; }
		public int BdayYear { get; set; }
		/// <summary>
		/// Member marks Notifications as not stored, but this class carries no storage attributes
		/// on any property.
		/// </summary>
		public NotificationInfo Notifications { get; set; }
		public int NewMessages { get; set; }
		public int TotalMessages { get; set; }

        #endregion

        #region MemberInfo Implementation
		/// <summary>
		/// On Member these fields come through the MemberInfo base class; this class has no base
		/// class, so it declares them itself.
		/// </summary>
		public string Signature { get; set; }
		public string Email { get; set; }
		public string IpAddress { get; set; }
		public int GroupId { get; set; }
		public string GroupName { get; set; }
		public string FormattedName { get; set; }
        #endregion
	}
}

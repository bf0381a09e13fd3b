/*
 * Full forum record extending the ForumHeader row. The LastPoster, SubForums and ParentCategory
 * setters keep the matching id columns in step with the objects assigned. Related objects are
 * Ignore-marked for SQLite and IgnoreDataMember for serialization, and the DataAccessLayer
 * attributes name the related type and key. Set Id before SubForums, since children copy it at the
 * moment of assignment.
 */
using System.Collections.Generic;
using SQLite;
using System.Runtime.Serialization;
using JalleNia.Mobile.SharedCode.DataAccessLayer;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class Forum : ForumHeader
	{
		public string ParentId { get; set; }
		public string Password { get; set; }
		public string PasswordOverride { get; set; }
		public string Description { get; set; }
		public int TotalTopics { get; set; }
		public int TotalPosts { get; set; }
		public int QueuedTopics { get; set; }
		public int QueuedPosts { get; set; }
		public int DeletedTopics { get; set; }
		public int DeletedPosts { get; set; }
		public int ArchivedTopics { get; set; }
		public int ArchivedPosts { get; set; }

		public bool ShowForumRules { get; set; }
		public string ForumRulesTitle { get; set; }
		public string ForumRulesText { get; set; }

		public string RedirectUrl { get; set; }
		public bool RedirectOn { get; set; }
		public int RedirectHits { get; set; }

		public string LastUnread { get; set; }
		public bool HasUnread { get; set; }

		public int TotalSubForums { get; set; }
		public int? LastTopicId { get; set; }
		public int? FirstSubForumId { get; set; }

		#region SQLite

		/// <summary>
		/// These id columns pair with the Ignore-marked objects below, and they are what SQLite
		/// stores.
		/// </summary>
		public int? LastPosterId { get; set; }
		public int ParentForumId { get; set; }

		#endregion

		#region Properties

		[Ignore]
		[ForeignKey(typeof(MemberHeader), "LastPosterId")]
		[IgnoreDataMember]
		public MemberHeader LastPoster
		{
			get { return lastPoster; }
			set
			{
				lastPoster = value;
				// Assigning null also clears LastPosterId, unlike ParentCategory.
				LastPosterId = value == null ? (int?)null : value.Id;
			}
		}

		/// <summary>
		/// Assigning this does not touch LastTopicId, so set both.
		/// </summary>
		[Ignore]
		[ForeignKey(typeof(TopicHeader), "LastTopicId")]
		[IgnoreDataMember]
		public TopicHeader LastTopic { get; set; }

		/// <summary>
		/// Matched on Permission.OwnerId.
		/// </summary>
		[Ignore]
		[PropertyBag(typeof(Permission), "OwnerId")]
		[IgnoreDataMember]
		public List<Permission> Permissions { get; set; }

		/// <summary>
		/// Linked through ForumAnnouncement rows rather than a key on either side.
		/// </summary>
		[Ignore]
		[ManyToMany(typeof(Announcement), typeof(ForumAnnouncement))]
		[IgnoreDataMember]
		public List<Announcement> Announcements { get; set; }

		[Ignore]
		[ForeignKey(typeof(ForumHeader), "FirstSubForumId")]
		[IgnoreDataMember]
		public ForumHeader FirstSubForum { get; set; }

		[Ignore]
		[PropertyBag(typeof(Forum), "ParentForumId")]
		[IgnoreDataMember]
        public List<Forum> SubForums
        {
            get { return subForums; }
            set
            {
                subForums = value;
                if (subForums == null) return;

                // Each child receives this forum's current Id at assignment. Items added to the
                // list later, or a later change of Id, are not stamped.
                subForums.ForEach(subForum => subForum.ParentForumId = this.Id);
            }
        }

		/// <summary>
		/// Matched on Topic.ForumId.
		/// </summary>
		[Ignore]
		[PropertyBag(typeof(Topic), "ForumId")]
		[IgnoreDataMember]
        public List<Topic> Topics { get; set; }

		[Ignore]
        public Category ParentCategory 
        { 
            get { return parentCategory; }
            set
            {
               parentCategory = value;
               // A null category leaves the previous ParentCategoryId in place.
               if (parentCategory != null)
               {
                   this.ParentCategoryId = value.Id;
               }
            }
        }

        private MemberHeader lastPoster;
        private List<Forum> subForums;
        private Category parentCategory;

		public int ParentCategoryId { get; set; }
        #endregion

		#region ViewModel's related properties
		[Ignore]
		public bool IsSubForumsVisible { get; set; }//SubForums are visible to user?

		[Ignore]
		public bool IsDividerHidden { get; set; }//We should hide divider for the forum at the top of the list.

		#endregion
	}
}

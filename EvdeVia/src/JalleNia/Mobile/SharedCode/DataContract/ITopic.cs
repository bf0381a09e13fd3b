using System.Collections.Generic;
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface ITopic : IFollowable
    {
        string State { get; set; }

        int OpenTime { get; set; } // Time this topic will automatically open.

        int CloseTime { get; set; } // Time this topic will automatically close.

        bool IsApproved { get; set; } // Indicates whether this topic is approved.

        bool IsPinned { get; set; } // Indicates whether this topic is pinned.

        bool IsDeleted { get; set; } // Indicates whether this topic is deleted.

        bool IsHidden { get; set; }

        bool IsArchived { get; set; } // Indicates whether this topic is archived.

        bool CanEdit { get; set; }

        bool CanReply { get; set; }

        bool CanFollow { get; set; }

        int TotalPosts { get; set; } // Total number of posts.

        int QueuedPosts { get; set; } // Queued posts count.

        int DeletedPosts { get; set; } // Deleted posts count.

        bool HasUnreadPosts { get; set; }

        bool HasAttachments { get; set; }

        int Views { get; set; } // Total number of hits.

        /// <summary>
        /// String even though it holds a topic id.
        /// </summary>
        string MovedTo { get; set; } // Move to topic ID.

        int MovedOn { get; set; } // Date when the topic was moved to a new topic.

        int FirstPostId { get; set; } // PostId of the first post in this topic.

        int Rating { get; set; } // Rating.

        int RatingHits { get; set; } // The number of ratings.

        /// <summary>
        /// Ignore keeps sqlite-net from mapping the nested object to a column; it is not stored
        /// with the topic row.
        /// </summary>
        [Ignore]
        MemberHeader Starter { get; set; }

        int StartDate { get; set; } // Start time of this topic.

        [Ignore]
        MemberHeader LastPoster { get; set; } // Last poster in this topic.

        string PollState { get; set; } // Poll state of this topic.

        int LastVote { get; set; } // Last voted in this topic.

        int ForumId { get; set; } // Primary key of the forum associated with this topic.

        [Ignore]
        List<Post> Posts { get; set; } // Posts associated with this topic.

        PostHeader Preview { get; set; }

        string Title { get; set; }
    }
}

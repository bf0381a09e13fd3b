/*
 * Forum post stored with its author id, with attachments linked by PostId. The Author and
 * Attachments setters copy ids into the related values, so the post's Id must be set before
 * Attachments. The IHasContentWithAttachments members expose Author, PostDate and PostContent
 * under shared names.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Post: BaseEntity, IHasContentWithAttachments
    {
		#region SQLite
		private MemberInfo author;
		public string PostKey { get; set; }
		public int PostDate { get; set; }
		#endregion

		#region Properties
		/// <summary>
		/// Title is not stored in SQLite.
		/// </summary>
		[SQLite.Ignore]
		public string Title { get; set; }
		public string PostContent { get; set; }
		public string RawContent { get; set; }
		public bool ShowSignature { get; set; }
		public bool ShowEmoticons { get; set; }
		public string IpAddress { get; set; }
		public bool IsFirstPost { get; set; }
		public bool IsQueued { get; set; }
		public bool IsVisible { get; set; }
		public bool IsDeleted { get; set; }
		public int TopicId { get; set; }
		public string EditedBy { get; set; }
		public int EditDate { get; set; }
		public string EditReason { get; set; }
		public int DeleteDate { get; set; }
		public int TotalLikes { get; set; }
		public bool IsLiked { get; set; }
		public bool CanLike { get; set; }
		public bool CanEdit { get; set; }
		public bool CanDelete { get; set; }

		[SQLite.Ignore]
		[JalleNia.Mobile.SharedCode.DataAccessLayer.ForeignKey(typeof(MemberInfo), "AuthorId")]
		public MemberInfo Author
		{
			get { return author; }
			set { 
					author = value; 
					// Assigning null keeps the previous AuthorId.
					if(author!= null)
						this.AuthorId = author.Id; 
				}
		}

		public int AuthorId { get; set; }

		private List<Attachment> attachments;
		[SQLite.Ignore]
		[JalleNia.Mobile.SharedCode.DataAccessLayer.PropertyBag(typeof(Attachment), "PostId")]
		public List<Attachment> Attachments
		{
			get { return attachments; }
			set
			{
				attachments = value;
                // Each attachment receives this post's Id now. Items added later, or a later Id
                // change, are not reflected.
                if (attachments != null)
				    attachments.ForEach(a => a.PostId = this.Id);
			}
		}


        #endregion

        #region IHasContentWithAttachments implementation

        public IMemberHeader ContentAuthor
        {
            get { return Author; }
        }

        public int ContentDate
        {
            get { return PostDate; }
        }

        public string Content
        {
            // This is a read-only view; edit PostContent instead.
            get { return PostContent; }
        }

        #endregion
    }
}

namespace JalleNia.Mobile.SharedCode.DataContract
{
    /// <summary>
    /// A notification about another item; RelatedItemType is expected to hold one of the Type
    /// constants and RelatedItemId that item's id.
    /// </summary>
    public class Notification : BaseEntity
    {
        public const string TypeTopic = "Topic";
        public const string TypePost = "Post";
        public const string TypeProfile = "Profile";
        public const string TypeConversation = "Conversation";

        #region Properties

        /// <summary>
        /// Gets or sets Title of the Notification.
        /// </summary>
        public string Title { get; set; }

		/// <summary>
		/// Gets or sets Message of the Notification.
		/// </summary>
		public string Message { get; set; }

		private MemberHeader sender;
        /// <summary>
        /// Gets or sets Sender's information of the Notification.
        /// </summary>
		[SQLite.Ignore]
		[JalleNia.Mobile.SharedCode.DataAccessLayer.ForeignKey(typeof(MemberHeader),"SenderId")]
		public MemberHeader Sender
		{
			get { return sender; }
			// Assigning null leaves SenderId unchanged.
			set 
			{ 
				sender = value;
				if (sender != null)
					this.SenderId = sender.Id;
			}
		}

		/// <summary>
		/// Gets or sets Sender Id of the Notification.
		/// </summary>
		public int SenderId { get; set; }

		/// <summary>
		/// Gets or sets Date of the Notification.
		/// </summary>
		public int NotificationDate { get; set; }

		/// <summary>
		/// Gets or sets TRUE if the Notification was already READ, FALSE otherwise.
		/// </summary>
		public bool IsRead { get; set; }

		/// <summary>
		/// Gets or sets Reason to present this Notification.
		/// </summary>
		public string RelatedItemType { get; set; }

		/// <summary>
		/// Gets or sets Post Id related to this Notification.
		/// </summary>
		public int RelatedItemId { get; set; }
        #endregion
    }
}

namespace JalleNia.Mobile.SharedCode.DataContract
{
	/// <summary>
	/// Holds either a conversation or a menu item so both kinds can be shown in one list. Each
	/// constructor sets only one of the two.
	/// </summary>
	public class MenuItemUnion: IEntity, IUnion
	{

		#region Constructors

		/// <summary>
		/// Creates new instance of the union with the specified conversation.
		/// </summary>
		/// <param name="conversation">Conversation for this union.</param>
		public MenuItemUnion(ConversationHeader conversation)
		{
			this.Conversation = conversation;
		}

		public MenuItemUnion(MenuItem menuItem)
		{
			this.MenuItem = menuItem;
		}

		#endregion

		/// <summary>
		/// Gets MenuItem for this union,
		/// </summary>
		public MenuItem MenuItem { get; private set; }

        /// <summary>
        /// Gets Conversation for this union.
        /// </summary>
		public ConversationHeader Conversation { get; private set; }

		/// <summary>
		/// Gets True if, this MenuItemUnion contains a Conversation.
		/// </summary>
		public bool HasConversation
		{
			get { return (Conversation != null); }
		}

        public bool HasMenuItem
        {
            get { return (MenuItem != null); }
        }

		#region IEntity

		/// <summary>
		/// The conversation takes priority when both are present. Reading Id throws when neither is
		/// set, and assigned values are discarded.
		/// </summary>
		public int Id
		{
			get
			{
				if (this.HasConversation)
				{
					return this.Conversation.Id;
				}
				else if (this.HasMenuItem)
				{
					return this.MenuItem.Id;
				}
				else throw new NorrimexException("MenuItemUnion doesn't have an appropriate data item!");
			}
			set { }
		}

		#endregion
		#region IUnion

		/// <summary>
		/// 0 means a menu item and 1 means a conversation. The menu item is checked first here,
		/// while Id and Data check the conversation first.
		/// </summary>
		public int Discriminator
		{
			get
			{
				if (this.HasMenuItem) return 0;
				if (this.HasConversation) return 1;
				throw new NorrimexException("Invalid IUnion implementation for the MenuItemUnion class. Discriminator property");
			}
		}

		public object Data
		{
			get
			{
				if (this.HasConversation) return this.Conversation;
                if (this.HasMenuItem) return this.MenuItem;
                throw new NorrimexException("Invalid IUnion implementation for the MenuItemUnion class. Data property");
			}
		}
		#endregion


	}
}

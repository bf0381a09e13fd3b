namespace JalleNia.Mobile.SharedCode.DataContract
{
    /// <summary>
    /// A navigation menu entry; its Id is not set by any of these constructors.
    /// </summary>
    public class MenuItem: BaseEntity
    {
        /// <summary>
        /// Gets MenuId of the item.
        /// </summary>
        public MenuId MenuId { get; private set; }

        /// <summary>
        /// Gets or sets Name of the menu item.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets an icon id for the menu item.
        /// </summary>
        public int ImageResourceId { get; set; }

        /// <summary>
        /// Get or sets URL for the image of the menu item.
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Gets any additional information that can be associated with these menu item.
        /// </summary>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// The Name defaults to the enum name of menuId until a constructor or caller replaces it.
        /// </summary>
        public MenuItem(MenuId menuId)
        {
            this.MenuId = menuId;
            this.Name = menuId.ToString();
        }

        /// <summary>
        /// Creates new instance of menu item and initializes image resource id for it.
        /// </summary>
        /// <param name="menuId">Id of the menu item.</param>
        /// <param name="imageResourceId">Identifier of the image resource for the menu item.</param>
        public MenuItem(MenuId menuId, int imageResourceId): this(menuId)
        {
            this.ImageResourceId = imageResourceId;
        }

        /// <summary>
        /// Creates new instance of menu item and initializes all menu item properties.
        /// </summary>
        /// <param name="menuId">Id of the menu item</param>
        /// <param name="name">Name of the menu item.</param>
        /// <param name="imageUrl">URL for the image for the menu item.</param>
        public MenuItem(MenuId menuId, string name, string imageUrl): this(menuId)
        {
            this.Name = name;
            this.ImageUrl = imageUrl;
        }

        /// <summary>
        /// Creates new instance of menu item and initializes all menu item properties at once.
        /// </summary>
        /// <param name="menuId">Identifier of the item.</param>
        /// <param name="name">Name of the item.</param>
        /// <param name="imageResourceId">Identifier of the resource for the image.</param>
        public MenuItem(MenuId menuId, string name, int imageResourceId): this(menuId, imageResourceId)
        {
            this.Name = name;
        }
    }
}

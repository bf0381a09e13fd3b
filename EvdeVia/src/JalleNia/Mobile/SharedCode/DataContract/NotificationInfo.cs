namespace JalleNia.Mobile.SharedCode.DataContract
{
    /// <summary>
    /// A new/total counter pair for one kind of notification, as reported by the service.
    /// </summary>
    public class NotificationInfo
    {
        /// <summary>
        /// Gets or sets New items count. 
        /// </summary>
        public int New { get; set; }

        /// <summary>
        /// Gets or sets Total items count.
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// Gets or sets TRUE if current account authorized to all current type of notification.
        /// </summary>
        public bool ShowNotifications { get; set; }
    }
}

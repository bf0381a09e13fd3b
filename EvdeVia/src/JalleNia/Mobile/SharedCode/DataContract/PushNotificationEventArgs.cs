using System;
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    /// <summary>
    /// The push notification values (e.g. "notifications") that came with a service answer.
    /// </summary>
    public class PushNotificationEventArgs : EventArgs
    {
        public PushNotificationEventArgs(IEnumerable<DataItem> pushNotifications)
        {
            PushNotifications = pushNotifications;
        }

        public IEnumerable<DataItem> PushNotifications { get; private set; }
    }
}

/*
 * Builds service clients and raises an event when the push notification settings change.
 */
using System;
using JalleNia.Mobile.SharedCode.DataContract;

namespace JalleNia.Mobile.SharedCode.ServiceContract
{
    public interface IJalleNiaServiceClientFactory
    {
        event EventHandler<PushNotificationEventArgs> PushNotificationsChanged;
        IJalleNiaServiceClient Create();
    }
}

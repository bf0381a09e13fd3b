/*
 * How often follow notifications are sent; None is the default value.
 */
using System.Runtime.Serialization;

namespace JalleNia.Mobile.SharedCode.DataContract
    
{
    public enum NotificationFrequency
    {
        None, Immediate, Offline, Daily, Weekly
    }
}

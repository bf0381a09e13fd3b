/*
 * A key, type and value triple, as carried in ServiceResponse.PushNotifications. MessagesKey and
 * NotificationsKey are values for Key.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class DataItem
	{
        public const string MessagesKey = "messages";
        public const string NotificationsKey = "notifications";

		public string Key { get; set; }
		public string Type { get; set; }
		public string Value { get; set; }
	}
}

/*
 * Holds app-wide settings: the service address, taken from the EVDEVIA_SERVICE_URL environment
 * variable when it is set, a replaceable settings provider, and the email_in value read from
 * server-side settings. The first setting lookup downloads all settings once through the service
 * client and caches them by key for later reads.
 */
using System.Collections.Generic;
using System.Linq;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace JalleNia.Mobile.SharedCode
{
	public static class Config
	{
        public const string ShowSignature = "ShowSignature";
		public static readonly string ServiceUrl = System.Environment.GetEnvironmentVariable("EVDEVIA_SERVICE_URL") ?? "http://www.forum.example/";
        private const string EmailInSettingKey = "email_in";

        private static string emailIn;
        private static Dictionary<string, DataItem> settings;
        private static ISettingsProvider localSettingsProvider;

        public static ISettingsProvider SettingsProvider
        {
            get { return localSettingsProvider; }
            set { localSettingsProvider = value; }
        }

        public static string EmailIn
        {
            get { return emailIn ?? (emailIn = GetSetting(EmailInSettingKey).Value); }
        }

        private static DataItem GetSetting(string settingKey)
        {
            if (settings == null)
            {
                // ToDictionary throws if two settings share a Key, and the indexer below throws
                // KeyNotFoundException for an absent key.
                settings = JalleNiaServiceClient.Factory.Create().GetSetting().ToDictionary(s => s.Key);
            }
            return settings[settingKey];
        }
	}
}

/*
 * Stores an object in a Bundle as a JSON string under a key and reads it back; a null bundle or
 * null data is skipped on write, and a null bundle or missing key returns null on read.
 */
using JalleNia.Mobile.SharedCode.Utils;

namespace EvdeVia.Utils
{
	public static class BundleExtension
	{
        public static void PutObject<T>(this Android.OS.Bundle bundle, string key, T data) where T : class
		{
            if (bundle == null || data == null)
				return;

            bundle.PutString(key, data.Write2Json<T>());
		}

        public static T GetObject<T>(this Android.OS.Bundle bundle, string key) where T : class
		{
			return bundle == null || bundle.ContainsKey (key) == false
                ? null
                : bundle.GetString(key).ReadFromJson<T>();
		}
	}
}

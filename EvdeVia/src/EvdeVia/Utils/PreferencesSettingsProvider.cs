/*
 * Stores string settings by name in one private preferences file; a name that was never set reads
 * back as null.
 */
using Android.Content;

using JalleNia.Mobile.SharedCode;

namespace EvdeVia.Utils
{
    /// <summary>
    /// Settings kept in the app's private shared preferences.
    /// </summary>
    public class PreferencesSettingsProvider : ISettingsProvider
    {
        /// <summary>
        /// Changing this file name would leave previously stored settings unread.
        /// </summary>
        private const string PreferencesName = "EvdeVia.Settings";

        private readonly ISharedPreferences preferences;

        public PreferencesSettingsProvider(Context context)
        {
            this.preferences = context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);
        }

        public string GetSettingValue(string name)
        {
            return this.preferences.GetString(name, null);
        }

        public void SetSettingValue(string name, string value)
        {
            var editor = this.preferences.Edit();
            // A null value removes the entry, and Commit writes synchronously before returning.
            editor.PutString(name, value);
            editor.Commit();
        }
    }
}

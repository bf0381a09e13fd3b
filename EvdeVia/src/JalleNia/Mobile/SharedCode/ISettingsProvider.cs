/*
 * String key and value store for application settings.
 */
namespace JalleNia.Mobile.SharedCode
{
    public interface ISettingsProvider
    {
        string GetSettingValue(string name);

        void SetSettingValue(string name, string value);
    }
}

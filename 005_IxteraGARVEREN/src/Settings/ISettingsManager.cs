/*
 * Declares string-keyed storage of setting objects, either for the current user through shorthand
 * methods or in an explicit SettingScope.
 */
namespace Ixtera.GARVEREN.Settings
{
    /// <summary>
    /// A persister of data objects into some underline storage, it
    /// is a basis for save-load settings system
    /// </summary>
    public interface ISettingsManager
    {
        bool IsActive { get; }

        T ReadUserSetting<T>(string key) where T : class;

        void SaveUserSetting(string key, object value);

        /// <summary>
        /// Saves accept any object, but reads require a reference type T.
        /// </summary>
        T ReadSetting<T>(SettingScope settingScope, string key) where T : class;

        void SaveSetting(SettingScope settingScope, string key, object value);

        void DeleteSetting(SettingScope settingScope, string key);
    }
}

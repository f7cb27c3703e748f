using System.ComponentModel;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings
{
    interface ISaintSettingComponent : INotifyPropertyChanged
    {
        /// <summary>
        /// Return if setting is correct
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Return if setting is visible
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Save setting
        /// </summary>
        /// <returns>Return if saving is successful</returns>
        bool Save();

        /// <summary>
        /// Restore default values
        /// </summary>
        void RestoreDefaults();
    }

    /// <summary>
    /// Representation of setting types
    /// </summary>
    public enum SettingsType
    {
        /// <summary>
        /// Express setting for default configuration
        /// </summary>
        Express,

        /// <summary>
        /// Advanced setting for custom configuration
        /// </summary>
        Advanced
    }
    /// <summary>
    /// Determines whether Windows or Sql server is authentication type for database
    /// </summary>
    public enum SqlServerAuthenticationType
    {
        WindowsAuthentication,
        SqlServerAuthentication
    }
}

/*
 * Contract for a UI element that stores its state as an object and restores it under SettingKey.
 */
namespace Ixtera.GARVEREN.Settings
{
    public interface IUIElementSettings
    {
        string SettingKey { get; set; }

        object Store();

        void Restore(object settings);
    }
}

/*
 * A UI element hands out its state as an untyped object and takes it back later, identified by
 * SettingKey.
 */
namespace Ixtera.GARVEREN.Interfaces
{
    /// <summary>
    /// Interface for storing and restoring the settings of a UI element.
    /// </summary>
    public interface IUIElementSettings
    {
        object Store();

        void Restore(object settings);

        string SettingKey { get; set; }
    }
}

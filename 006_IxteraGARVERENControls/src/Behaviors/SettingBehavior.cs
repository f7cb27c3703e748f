namespace Ixtera.GARVEREN.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Interactivity;

    using Ixtera.GARVEREN.Settings;

    /// <summary>
    /// A behavior whose control state is stored under SettingKey when its view unloads and
    /// restored when it loads again (UISettings collects the behaviors of a view).
    /// </summary>
    public abstract class SettingBehavior<T> : Behavior<T>, IUIElementSettings where T : DependencyObject
    {
        public string SettingKey { get; set; }

        public abstract void Restore(object settings);

        public abstract object Store();
    }
}

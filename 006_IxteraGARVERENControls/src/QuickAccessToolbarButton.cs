using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents a button that can be used to access toolbar items of the shell.
    /// </summary>
    public class QuickAccessToolbarButton : Button
    {
        static QuickAccessToolbarButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QuickAccessToolbarButton), new System.Windows.FrameworkPropertyMetadata(typeof(QuickAccessToolbarButton)));
        }
    }
}

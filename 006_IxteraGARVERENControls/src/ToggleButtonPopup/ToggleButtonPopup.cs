/*
 * A popup that consumes the mouse press that closes it.
 */
namespace Ixtera.GARVEREN.Controls.ToggleButtonPopup
{
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    internal class ToggleButtonPopup : Popup
    {
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            bool wasOpen = this.IsOpen;
            base.OnPreviewMouseLeftButtonDown(e);
            // Marking the press handled after the base closed an open popup keeps that click from
            // reaching its target.
            if (wasOpen && !this.IsOpen)
            {
                e.Handled = true;
            }
        }
    }
}

/*
 * Intercepts Alt+F4 in the window's preview key event and routes it to CancelCommand instead of
 * letting the window close.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interactivity;

    /// <summary>
    /// Alt+F4 on a dialog runs its cancel command (when it can run) instead of closing the window directly.
    /// </summary>
    public class WindowAltF4Behavior : Behavior<Window>
    {
        public ICommand CancelCommand { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PreviewKeyDown += this.OnPreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.PreviewKeyDown -= this.OnPreviewKeyDown;
            base.OnDetaching();
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // With Alt held, F4 arrives as Key.System with the real key in SystemKey; without a
            // CancelCommand the key passes on and closes the window as usual.
            if (e.Key != Key.System || e.SystemKey != Key.F4 || !Keyboard.Modifiers.HasFlag(ModifierKeys.Alt) || this.CancelCommand == null)
            {
                return;
            }

            // Marked handled even when the command cannot run, so the window stays open.
            e.Handled = true;
            if (this.CancelCommand.CanExecute(null))
            {
                this.CancelCommand.Execute(null);
            }
        }
    }
}

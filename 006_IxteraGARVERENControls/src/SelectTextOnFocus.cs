namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Selects the whole text of a box when it gets the keyboard focus, also when it is clicked into
    /// (see <see cref="AttachedProperties.SelectTextOnFocusProperty"/>).
    /// </summary>
    public abstract class SelectTextOnFocus<T> where T : Control
    {
        public void Attach(T box)
        {
            box.GotKeyboardFocus += this.OnGotKeyboardFocus;
            box.PreviewMouseLeftButtonDown += this.OnPreviewMouseLeftButtonDown;
        }

        public void Detach(T box)
        {
            box.GotKeyboardFocus -= this.OnGotKeyboardFocus;
            box.PreviewMouseLeftButtonDown -= this.OnPreviewMouseLeftButtonDown;
        }

        protected abstract void SelectAll(T box);

        private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.SelectAll((T)sender);
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var box = (T)sender;
            if (!box.IsKeyboardFocusWithin)
            {
                // Focus first so the click does not place the caret and undo the selection.
                box.Focus();
                e.Handled = true;
            }
        }
    }

    public class TextBoxSelectTextOnFocus : SelectTextOnFocus<TextBox>
    {
        protected override void SelectAll(TextBox box) => box.SelectAll();
    }

    public class PasswordBoxSelectTextOnFocus : SelectTextOnFocus<PasswordBox>
    {
        protected override void SelectAll(PasswordBox box) => box.SelectAll();
    }

    public class PathSelectionBoxSelectTextOnFocus : SelectTextOnFocus<PathSelectionBox>
    {
        protected override void SelectAll(PathSelectionBox box) => box.SelectAll();
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Ixtera.GARVEREN.DependencyProperties
{
    /// <summary>
    /// This class is used to automatically select a textbox's text content or the password
    /// of a PasswordBox when the element receives keyboard focus, removing the need to drag-select
    /// or double-click.
    /// </summary>
    public class SelectTextOnFocus
    {
        #region Methods

        /// <summary>
        /// Subscribing twice for the same box doubles both handlers; call Deactivate with the same
        /// box to remove them.
        /// </summary>
        public static void Activate(TextBox textBox)
        {
            textBox.GotKeyboardFocus += OnTextBoxKeyboardFocusSelectText;
            textBox.PreviewMouseLeftButtonDown += OnTextBoxMouseLeftButtonDown;
        }

        public static void Activate(PasswordBox passwordBox)
        {
            passwordBox.GotKeyboardFocus += OnPasswordBoxKeyboardFocusSelectText;
            passwordBox.PreviewMouseLeftButtonDown += OnPasswordBoxMouseLeftButtonDown;
        }

        public static void Deactivate(TextBox textBox)
        {
            textBox.GotKeyboardFocus -= OnTextBoxKeyboardFocusSelectText;
            textBox.PreviewMouseLeftButtonDown -= OnTextBoxMouseLeftButtonDown;
        }

        public static void Deactivate(PasswordBox passwordBox)
        {
            passwordBox.GotKeyboardFocus -= OnPasswordBoxKeyboardFocusSelectText;
            passwordBox.PreviewMouseLeftButtonDown -= OnPasswordBoxMouseLeftButtonDown;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Walks up the visual tree from the clicked element until it reaches a T, returning null
        /// when the source is not a UIElement or no ancestor is a T.
        /// </summary>
        private static DependencyObject GetParentFromVisualTree<T>(object source)
        {
            DependencyObject parent = source as UIElement;
            while (parent != null && !(parent is T))
                parent = VisualTreeHelper.GetParent(parent);

            return parent;
        }

        // in order to select the content of a PasswordBox on focus we are expecting to work through the logical tree 
        // as Select on the control does not work
        private static void OnPasswordBoxKeyboardFocusSelectText(object sender, KeyboardFocusChangedEventArgs e)
        {
            PasswordBox pwBox = e.OriginalSource as PasswordBox;
            if (pwBox != null)
                pwBox.SelectAll();
        }

        // in order to select the content of a PasswordBox on focus when clicked we are going to grab the parent 
        // via the visual tree and call 'focus' on it

        private static void OnPasswordBoxMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click usually lands on an inner part of the template, so the box itself is found
            // by walking upwards.
            var visualParent = GetParentFromVisualTree<PasswordBox>(e.OriginalSource);
            if (visualParent == null)
                return;

            var parentTextBox = (PasswordBox)visualParent;

            // Marking the click handled only when focus is not yet inside stops the default click
            // from placing the caret and clearing the selection made on focus; later clicks behave
            // normally.
            if (!parentTextBox.IsKeyboardFocusWithin)
            {
                parentTextBox.Focus();
                e.Handled = true;
            }
        }

        // in order to select the content of a TextBox on focus we are expecting to work through the logical tree
        private static void OnTextBoxKeyboardFocusSelectText(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Only the box itself is selected; focus landing on any other source is ignored.
            TextBox txtBox = e.OriginalSource as TextBox;
            if (txtBox != null)
                txtBox.SelectAll();
        }

        // in order to select the content of a TextBox on focus when clicked we are going to grab the parent via the visual
        // tree and call 'focus' on it
        private static void OnTextBoxMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var visualParent = GetParentFromVisualTree<TextBox>(e.OriginalSource);
            if (visualParent == null)
                return;

            var parentTextBox = (TextBox)visualParent;

            if (!parentTextBox.IsKeyboardFocusWithin)
            {
                parentTextBox.Focus();
                e.Handled = true;
            }
        }

        #endregion
    }
}

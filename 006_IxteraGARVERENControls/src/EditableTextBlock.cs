/*
 * Turns a watermark text box into an inline editor that enters edit mode on double-click while
 * Editable is true and leaves it on Return, Escape or loss of focus. Entering edit mode saves the
 * current Text, then focuses the control and selects all of it, and Escape writes the saved text
 * back. Text binds two-way by default and pushes to its source on every change, so edits reach the
 * bound source while typing, and so does the text Escape restores.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    public class EditableTextBlock : WatermarkTextBox
    {
        /// <summary>
        /// Default true; checked on double-click and again when edit mode turns on.
        /// </summary>
        public static readonly DependencyProperty EditableProperty = DependencyProperty.Register("Editable",
                                                                                                 typeof(bool),
                                                                                                 typeof(EditableTextBlock),
                                                                                                 new PropertyMetadata(true));

        /// <summary>
        /// Only the change to true does work in the callback; leaving edit mode just clears the
        /// flag.
        /// </summary>
        public static readonly DependencyProperty IsInEditModeProperty = DependencyProperty.Register("IsInEditMode",
                                                                                                     typeof(bool),
                                                                                                     typeof(EditableTextBlock),
                                                                                                     new PropertyMetadata(
                                                                                                             false,
                                                                                                             OnIsInEditModePropertyChanged));

        /// <summary>
        /// Default black brush; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty BlockForegroundProperty = DependencyProperty.Register("BlockForeground",
                                                                                                   typeof (Brush),
                                                                                                   typeof (EditableTextBlock),
                                                                                                   new PropertyMetadata(Brushes.Black));

        static EditableTextBlock()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EditableTextBlock),
                                                     new FrameworkPropertyMetadata(typeof(EditableTextBlock)));
            // Overrides Text's metadata with a null default, two-way binding by default, and
            // UpdateSourceTrigger.PropertyChanged in place of TextBox's usual LostFocus.
            TextProperty.OverrideMetadata(typeof(EditableTextBlock),
                                          new FrameworkPropertyMetadata(
                                                  null,
                                                  FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                  null,
                                                  null,
                                                  false,
                                                  UpdateSourceTrigger.PropertyChanged));
        }


        public Brush BlockForeground
        {
            get { return (Brush) GetValue(BlockForegroundProperty); }
            set { SetValue(BlockForegroundProperty, value); }
        }

        public bool Editable
        {
            get
            {
                return (bool) GetValue(EditableProperty);
            }
            set
            {
                SetValue(EditableProperty, value);
            }
        }

        public bool IsInEditMode
        {
            get { return (bool) GetValue(IsInEditModeProperty); }
            // The private setter only limits this CLR property; the class itself changes the value
            // with SetCurrentValue, which leaves existing bindings in place.
            private set
            {
                SetValue(IsInEditModeProperty, value);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            MouseDoubleClick += EditableTextBlock_MouseDoubleClick;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Base key handling runs first; Return leaves edit mode and keeps the typed text.
            if (e.Key == Key.Return)
            {
                SetCurrentValue(IsInEditModeProperty, false);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                // Restores only when edit mode was on, so Escape outside edit mode does not
                // overwrite Text with an older or null saved value.
                bool wasInEditMode = IsInEditMode;
                SetCurrentValue(EditableTextBlock.IsInEditModeProperty, false);
                if (wasInEditMode)
                    Text = this.oldText;
                e.Handled = true;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            SetCurrentValue(IsInEditModeProperty, false);
        }

        /// <summary>
        /// Ends edit mode as keyboard focus starts to leave, in addition to the OnLostFocus path.
        /// </summary>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewLostKeyboardFocus(e);
            SetCurrentValue(IsInEditModeProperty, false);
        }

        private static void OnIsInEditModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as EditableTextBlock;
            if (control == null || e.NewValue == null)
                return;

            var isChecked = (bool) e.NewValue;
            // Setting IsInEditMode to true while Editable is false sets the flag but skips saving,
            // focusing and selecting.
            if (isChecked&&control.Editable)
            {
                control.oldText = control.Text;
                control.Focus();
                control.SelectAll();
            }
        }

        /// <summary>
        /// Text as it was when edit mode last turned on; null until then.
        /// </summary>
        private string oldText;
        private void EditableTextBlock_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!Editable)
                return;
            SetCurrentValue(IsInEditModeProperty, true);
        }
    }
}

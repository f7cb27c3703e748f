/*
 * Masks a WPF TextBox by vetoing edits before they happen. Typed text, pasted text, dropped text,
 * Delete and Backspace each build the text the edit would produce and pass it to a check that
 * falls back to the subclass's IsValid. Insert, Remove and Merge compute that candidate text from
 * the first line of the box, the caret and the selection, without touching the control. Handlers
 * are hooked in OnAttached and unhooked in OnDetaching, so AssociatedObject is only used between
 * those calls. For drops, the mouse X position is mapped to a character index through the caret
 * midpoints of the first line.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Extensions.Wpf;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Behaviors
{
    /// <summary>
    /// Behavior class to mask textboxes, like control the clipboard, the content of the textbox should have specific formats (f.ex: only digits)
    /// </summary>
    /// <example>
    /// <![CDATA[
    /// <TextBox Text="{Binding DecimalText}">  
    ///        <i:Interaction.Behaviors>  
    ///            <garveren:TextBoxDecimalBehavior />  
    ///        </i:Interaction.Behaviors>  
    /// </TextBox>
    /// ]]>
    /// </example>
    public abstract class TextBoxMaskingBehaviorBase : Behavior<TextBox>
    {
        /// <summary>
        /// Defaults to true, so an edit that leaves the box empty is accepted unless this is set to
        /// false.
        /// </summary>
        public static readonly DependencyProperty IsTextBoxClearingAllowedProperty = 
            DependencyProperty.Register(
                nameof(IsTextBoxClearingAllowed), 
                typeof(bool), 
                typeof(TextBoxMaskingBehaviorBase), 
                new PropertyMetadata(true));

        /// <summary>
        /// Kept so OnDetaching can remove the same binding instance that OnAttached added.
        /// </summary>
        private CommandBinding cutCommandBinding;

        /// <summary>
        /// Rule each subclass supplies; it receives the whole candidate text, never a single
        /// character.
        /// </summary>
        protected internal abstract bool IsValid(string valueToValidate);

        public bool IsTextBoxClearingAllowed
        {
            get { return (bool)GetValue(IsTextBoxClearingAllowedProperty); }
            set { SetValue(IsTextBoxClearingAllowedProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewTextInput += OnPreviewTextInput;
            AssociatedObject.PreviewKeyDown += OnPreviewKeyDown;
            AssociatedObject.PreviewDrop += OnPreviewDrop;
            DataObject.AddPastingHandler(AssociatedObject, OnPaste);

            // Routes the Cut command of this box through CanCut, so whether cutting may run
            // depends on the text left after the removal.
            this.cutCommandBinding = new CommandBinding(ApplicationCommands.Cut, OnCut, CanCut);

            AssociatedObject.CommandBindings.Add(this.cutCommandBinding);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.PreviewTextInput -= OnPreviewTextInput;
            AssociatedObject.PreviewKeyDown -= OnPreviewKeyDown;
            AssociatedObject.PreviewDrop -= OnPreviewDrop;
            DataObject.RemovePastingHandler(AssociatedObject, OnPaste);

            AssociatedObject.CommandBindings.Remove(this.cutCommandBinding);
        }

        /// <summary>
        /// Inserts a string at a specified index of another String.
        /// </summary>
        internal string Insert(string originalValue, string insertValue, int insertAt, string selection, int selectionStart)
        {
            // Without a selection, insertValue is spliced in at insertAt, e.g. Insert("1234", "5",
            // 2, "", 2) gives "12534"; an insertAt outside 0..Length returns the text unchanged.
            if (originalValue != null && string.IsNullOrEmpty(selection))
            {
                if (originalValue.Length >= insertAt && insertAt >= 0)
                {
                    return originalValue.Substring(0, insertAt) + insertValue + originalValue.Substring(insertAt);
                }

                return originalValue;
            }

            // With a selection, the selected text and selectionStart go to the three-argument
            // Replace extension to be swapped for insertValue; a negative selectionStart leaves
            // the text as it is.
            if (selectionStart >= 0)
            {
                // A null originalValue also lands here when nothing is selected, so null in always
                // gives null out.
                if (originalValue == null)
                {
                    return null;
                }

                return originalValue.Replace(
                    selection,
                    insertValue,
                    selectionStart);
            }

            return originalValue;
        }

        /// <summary>
        /// An empty candidate is decided by IsTextBoxClearingAllowed alone. Otherwise, while the
        /// box already holds non-empty text that fails IsValid, every edit is accepted so the user
        /// can work back to a valid value; only when the current text is valid or empty is the
        /// candidate itself checked.
        /// </summary>
        internal bool IsValidInternal(string valueToValidate)
        {
            if (string.IsNullOrEmpty(valueToValidate))
            {
                return this.IsTextBoxClearingAllowed;
            }

            return (!string.IsNullOrEmpty(this.AssociatedObject.Text) && !this.IsValid(this.AssociatedObject.Text))
                ? true
                : this.IsValid(valueToValidate);
        }

        /// <summary>
        /// Builds the text after a drop: the selection is removed and pasteValue inserted at
        /// insertAt, where insertAt counts positions in the original text. Removed characters are
        /// first overwritten with the marker (char)0x14, so the length stays the same and insertAt
        /// still points at the right place; the markers are stripped at the end. Example: "abcdef",
        /// selectionStart 1, selectionLength 2, insertAt 4, paste "XY" gives a, two markers, "def",
        /// then a, two markers, "dXYef", then "adXYef". An empty paste returns the original, an
        /// empty original returns the paste, and insertAt is clamped to 0..Length.
        /// </summary>
        internal string Merge(string originalValue, string pasteValue, int selectionLength, int selectionStart, int insertAt, bool setToZeroSelectionLength)
        {
            if (string.IsNullOrEmpty(pasteValue))
            {
                return originalValue;
            }

            if (string.IsNullOrEmpty(originalValue))
            {
                return pasteValue;
            }

            if (insertAt < 0)
            {
                insertAt = 0;
            }

            if (insertAt > originalValue.Length)
            {
                insertAt = originalValue.Length;
            }

            // A negative length, or the caller asking for it (drops onto an unfocused box), means
            // the selection is ignored and nothing is removed.
            if (selectionLength < 0 || setToZeroSelectionLength)
            {
                selectionLength = 0;
                selectionStart = 0;
            }

            if (selectionStart < 0)
            {
                selectionStart = 0;
            }

            // Remove selected chars
            string old = originalValue.Substring(0, selectionStart) + new string((char)0x14, selectionLength) + originalValue.Substring(selectionStart + selectionLength);

            // Insert paste
            old = old.Substring(0, insertAt) + pasteValue + old.Substring(insertAt);

            return old.Replace(((char)0x14).ToString(), string.Empty);
        }

        internal string Remove(string originalValue, int removeAt, string selection, int selectionStart)
        {
            if (string.IsNullOrEmpty(originalValue))
            {
                return originalValue;
            }

            if (string.IsNullOrEmpty(selection) && removeAt >= 0 && removeAt < originalValue.Length)
            {
                return originalValue.Remove(removeAt, 1);
            }

            if (selectionStart >= 0)
            {
                return originalValue.Replace(
                    selection,
                    string.Empty,
                    selectionStart);
            }

            return originalValue;
        }

        /// <summary>
        /// For each character of the first line, records the X midway between its left edge and the
        /// next character's left edge, plus one, truncated to int, giving ascending boundaries
        /// between caret positions.
        /// </summary>
        private List<int> CalculateCaretPoints(TextBox txtBox)
        {
            List<int> caretPoints = new List<int>();

            string t = txtBox.GetLineText(0);
            for (int i = 0; i <= t.Length - 1; i++)
            {
                Rect r1 = txtBox.GetRectFromCharacterIndex(i);
                Rect r2 = txtBox.GetRectFromCharacterIndex(i + 1);

                double dist = r2.X - r1.X;
                double edge = r1.X + (dist / 2);

                caretPoints.Add((int)(edge + 1));
            }

            return caretPoints;
        }

        /// <summary>
        /// Evaluates the text left after removing the selection, or the character at the caret when
        /// nothing is selected; false when the box has no lines.
        /// </summary>
        private bool CanCut()
        {
            return this.AssociatedObject.LineCount > 0 && this.IsValidInternal(this.Remove(this.AssociatedObject.GetLineText(0),
                                                                                          this.AssociatedObject.CaretIndex,
                                                                                          this.AssociatedObject.SelectedText,
                                                                                          this.AssociatedObject.SelectionStart));
        }

        private void CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !this.CanCut();
        }

        /// <summary>
        /// Returns the caret index whose band contains x. With boundaries 5, 15, 25: x = 12 lies in
        /// [5, 15) and gives 1, x = 3 gives 0, and x = 30 gives 3, the position after the last
        /// character.
        /// </summary>
        private int GetCaretIndexForPoint(int x)
        {
            List<int> caretPoints = this.CalculateCaretPoints(AssociatedObject);

            int left = 0;
            for (int i = 0; i < caretPoints.Count; i++)
            {
                if (left <= x && x < caretPoints[i])
                {
                    return i;
                }

                left = caretPoints[i];
            }

            return caretPoints.Count;
        }

        /// <summary>
        /// Accepts the data only when its runtime type is exactly T, so derived types yield
        /// default(T); a null data object also yields default(T).
        /// </summary>
        private T GetData<T>(IDataObject dataObject)
        {
            object data = dataObject?.GetData(typeof(T));
            if (data != null && data.GetType() == typeof(T))
            {
                return (T)data;
            }

            return default(T);
        }

        private void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Cancels the paste when the clipboard offers no string, or when inserting it at the caret
        /// (replacing any selection) would be rejected.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            var data = this.GetData<string>(e.DataObject);

            if (data == null || !this.IsValidInternal(this.Insert(this.AssociatedObject.GetLineText(0), 
                                                                 data, 
                                                                 this.AssociatedObject.CaretIndex, 
                                                                 this.AssociatedObject.SelectedText, 
                                                                 this.AssociatedObject.SelectionStart)))
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Drops already handled elsewhere and drops without text are left to the default handling.
        /// </summary>
        private void OnPreviewDrop(object sender, DragEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            var data = this.GetData<string>(e.Data);

            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            Point dropPoint = e.GetPosition(AssociatedObject);

            // The drop position, not the caret, decides where the text goes.
            int insertAt = this.GetCaretIndexForPoint((int)dropPoint.X);
            string old = this.AssociatedObject.GetLineText(0);
            // When the box is not focused its selection is not removed by the drop, so Merge is
            // told to ignore it.
            string newValue = this.Merge(old, data, this.AssociatedObject.SelectionLength, this.AssociatedObject.SelectionStart, insertAt, !this.AssociatedObject.IsFocused);

            // Calls IsValid directly, so the clearing and already-invalid rules of IsValidInternal
            // do not apply here. A rejected drop is re-raised on the box as DragLeave and marked
            // handled, so the TextBox's own drop handling does not insert it.
            if (!this.IsValid(newValue))
            {
                e.RoutedEvent = DragDrop.DragLeaveEvent;
                this.AssociatedObject.RaiseEvent(e);
                e.Handled = true;
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // Space is always swallowed, whatever IsValid would say.
                case Key.Space:
                    e.Handled = true;
                    return;
                // Delete removes the character at the caret and Backspace the one before it
                // (CaretIndex - 1); with a selection, both remove the selection. The key is
                // swallowed when the resulting text is rejected.
                case Key.Delete:
                    e.Handled = !this.IsValidInternal(this.Remove(this.AssociatedObject.GetLineText(0),
                                              this.AssociatedObject.CaretIndex,
                                              this.AssociatedObject.SelectedText,
                                              this.AssociatedObject.SelectionStart));

                    break;
                case Key.Back:
                    e.Handled = !this.IsValidInternal(this.Remove(this.AssociatedObject.GetLineText(0),
                                              this.AssociatedObject.CaretIndex - 1,
                                              this.AssociatedObject.SelectedText,
                                              this.AssociatedObject.SelectionStart));
                    break;
            }
        }

        /// <summary>
        /// Handles ordinary typing: e.Text is inserted at the caret, replacing any selection, and
        /// the keystroke is dropped when the result is rejected.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !this.IsValidInternal(this.Insert(this.AssociatedObject.GetLineText(0), 
                                                         e.Text, 
                                                         this.AssociatedObject.CaretIndex, 
                                                         this.AssociatedObject.SelectedText, 
                                                         this.AssociatedObject.SelectionStart));
        }
    }
}

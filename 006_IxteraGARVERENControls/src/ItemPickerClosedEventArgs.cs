namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Collections;
    using System.Windows;

    /// <summary>
    /// Tells how an <see cref="IItemPicker"/> closed and what was selected.
    /// </summary>
    public class ItemPickerClosedEventArgs : EventArgs
    {
        public ItemPickerClosedEventArgs(IEnumerable selectedItems, MessageBoxResult result)
        {
            this.SelectedItems = selectedItems;
            this.Result = result;
        }

        public MessageBoxResult Result { get; }

        public IEnumerable SelectedItems { get; }
    }
}

namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Windows;

    /// <summary>
    /// Lets the user pick items from a list into a selection, in a dialog.
    /// </summary>
    public interface IItemPicker
    {
        event EventHandler<ItemPickerClosedEventArgs> Closed;

        void Show(ItemPickerDialogArgs args);

        MessageBoxResult ShowDialog(ItemPickerDialogArgs args);
    }
}

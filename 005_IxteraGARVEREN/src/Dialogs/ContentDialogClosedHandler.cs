/*
 * Callback signature carrying the MessageBoxResult that closed a content dialog.
 */
namespace Ixtera.GARVEREN.Controls {
    using System.Windows;

    public delegate void ContentDialogClosedHandler(object sender, MessageBoxResult messageBoxResult);
}

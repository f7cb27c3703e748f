/*
 * Callback signature carrying the MessageBoxResult that closed a message dialog.
 */
namespace Ixtera.GARVEREN.Controls {
    using System.Windows;

    public delegate void MessageDialogClosedHandler(object sender, MessageBoxResult messageBoxResult);
}

/*
 * Offers two ways to show a message. Show returns nothing, so its outcome arrives only through the
 * MessageDialogClosed event and a handler must be attached before calling it. ShowDialog takes the
 * same MessageDialogArgs but returns the MessageBoxResult directly to the caller.
 */
namespace Ixtera.GARVEREN.Controls {
    using System.Security.Permissions;
    using System.Windows;

    public interface IMessageDialog
    {
        /// <summary>
        /// Occurs when the message dialog has been closed.
        /// When you attach a handler there, then you have the chance to react on the result of the message dialog.
        /// </summary>
        event MessageDialogClosedHandler MessageDialogClosed;

        /// <summary>
        /// Shows the specified message dialog args.
        /// </summary>
        /// <param name="messageDialogArgs">The <see cref="MessageDialogArgs"/>.</param>
        void Show(MessageDialogArgs messageDialogArgs);

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="messageDialogArgs">The <see cref="MessageDialogArgs"/>.</param>
        MessageBoxResult ShowDialog(MessageDialogArgs messageDialogArgs);
    }
}

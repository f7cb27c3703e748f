/*
 * Defines the state that a content dialog binds to. There is a help command, three button commands
 * with a caption for each, the errors (IDataErrorInfo), the owning Window, and a CloseDialog event
 * (IDialogContext, which the wizard dialog's context shares).
 * The members pair up by position, so FirstCommand goes with FirstButtonCaption, and so on for the
 * second and third. Show in IContentDialog takes only its args and returns nothing, so the outcome
 * comes back through this context rather than from the call. Parent and the captions are settable,
 * so either side may write them.
 */
namespace Ixtera.GARVEREN.Controls {
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// The part of a dialog's context the dialog host listens to: help and closing.
    /// </summary>
    public interface IDialogContext
    {
        ICommand ShowHelpCommand { get; }

        event EventHandler CloseDialog;
    }

    /// <summary>
    /// This interface defines the content of a context, which can be used in the <see cref="IContentDialog"/>.
    /// </summary>
    public interface IContentDialogContext : IDialogContext, IDataErrorInfo
    {
        #region properties

        /// <summary>
        /// Gets the first command.
        /// </summary>
        /// <value>
        /// The first command.
        /// </value>
        ICommand FirstCommand { get; }

        /// <summary>
        /// Gets the second command.
        /// </summary>
        /// <value>
        /// The second command.
        /// </value>
        ICommand SecondCommand { get; }

        /// <summary>
        /// Gets the third command.
        /// </summary>
        /// <value>
        /// The third command.
        /// </value>
        ICommand ThirdCommand { get; }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        Window Parent { get; set; }

        #endregion

        #region properties I want captions for the buttons

        /// <summary>
        /// Gets or sets the first button caption.
        /// </summary>
        /// <value>
        /// The first button caption.
        /// </value>
        string FirstButtonCaption { get; set; }

        /// <summary>
        /// Gets or sets the second button caption.
        /// </summary>
        /// <value>
        /// The second button caption.
        /// </value>
        string SecondButtonCaption { get; set; }

        /// <summary>
        /// Gets or sets the third button caption.
        /// </summary>
        /// <value>
        /// The third button caption.
        /// </value>
        string ThirdButtonCaption { get; set; }

        #endregion
    }

    /// <summary>
    /// Adds a typed, settable Result to the base context. An implementation can hand back a value
    /// of any type chosen by the dialog's user, which goes beyond the three button commands. Result
    /// has a setter as well as a getter, so either the dialog or the caller may write it.
    /// </summary>
    public interface IContentDialogContext<T> : IContentDialogContext
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        T Result { get; set; }
    }
}

/*
 * Shows a modal, topmost exception dialog for the given args, using the skinned view when the
 * default skin is loaded and a fallback view otherwise. Each view closes when the args' OnOk
 * action runs, because its Close is appended to that action. If showing the dialog throws, the
 * original and the dialog exception are logged where a logger is available, and the process then
 * ends with FailFast carrying the original exception.
 */
namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog
{
    using System;
    using System.Windows.Input;

    using Ixtera.GARVEREN.Logging;
    using Ixtera.GARVEREN.ServiceLocation;
    using Ixtera.GARVEREN.Skins;
    using Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.Views;
    using Ixtera.GARVEREN.WpfExtensions.Resources;

    /// <summary>
    /// A function that shows an exception dialog.
    /// </summary>
    public static class ExceptionDialog
    {
        #region Methods

        /// <summary>
        /// Shows an <see cref="ExceptionDialogView"/> with the specified text and content.
        /// </summary>
        /// <param name="exceptionDialogArgs">The ExceptionDialogArgs.</param>
        public static void Show(ExceptionDialogArgs exceptionDialogArgs)
        {
            // Setting null removes any application-wide cursor override, such as a busy cursor, so
            // the normal cursor shows over the dialog.
            Mouse.OverrideCursor = null;

            try
            {
                if (SkinManager.DefaultSkinLoaded)
                {
                    var exceptionView = new ExceptionDialogView(exceptionDialogArgs);
                    // Close is combined with OnOk rather than replacing it, so handlers already on
                    // the args run first and the window then closes.
                    exceptionDialogArgs.OnOk += exceptionView.Close;
                    exceptionView.Title = Resources.ExceptionDialog_Caption_Title;
                    exceptionView.Topmost = true;
                    exceptionView.ShowDialog();
                }
                else
                {
                    var exceptionView = new FallbackExceptionDialogView(exceptionDialogArgs);
                    exceptionDialogArgs.OnOk += exceptionView.Close;
                    exceptionView.Title = Resources.ExceptionDialog_Caption_Title;
                    exceptionView.Topmost = true;
                    exceptionView.ShowDialog();
                }
            }
            catch (Exception dialogException)
            {
                // Logging has to come first because FailFast ends the process at once, without
                // running finally blocks or further handlers.
                TryLogExceptions(exceptionDialogArgs.Exception, dialogException);

                Environment.FailFast(
                    "Exception while showing Exception Dialog: " + exceptionDialogArgs.Exception.Message,
                    exceptionDialogArgs.Exception);
            }
        }

        /// <summary>
        /// Any failure while resolving or calling the logger is swallowed so that it cannot stop
        /// the FailFast that follows; when no logger is exported, the lookup yields null and
        /// logging is skipped.
        /// </summary>
        private static void TryLogExceptions(Exception original, Exception dialogException)
        {
            try
            {
                var logger = ServiceFactory.Container.GetExportedValueOrDefault<ILoggerFacade>();
                logger?.Log(Category.Exception, "An exception occured while showing the Exception Dialog. Original Exception", original);
                logger?.Log(Category.Exception, "Exception while showing Exception dialog", dialogException);
            }
            catch
            {
                // ignored.
            }
        }

        #endregion
    }
}

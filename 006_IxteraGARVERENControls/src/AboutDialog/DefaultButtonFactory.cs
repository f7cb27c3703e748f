/*
 * Builds the button descriptions the about dialog shows. The close button is built on its own, and
 * a lazily yielded set holds the system-information, optional e-mail and copy buttons. Every
 * command receives the dialog view as its parameter. Except for close, each command reads the
 * view's DataContext back as an AboutDialogViewModel and calls into it, so the view model must
 * already be that DataContext when a button runs.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using Ixtera.GARVEREN.Commands;
    using Ixtera.GARVEREN.Controls.AboutDialog.Interfaces;
    using Ixtera.GARVEREN.Controls.AboutDialog.ViewModels;
    using Ixtera.GARVEREN.Controls.Resources;

    internal class DefaultButtonFactory
    {
        internal IAboutDialogButtonDescription GetCloseButton()
        {
            var close = new DelegateCommand<IAboutDialogView>(view => view.Close());

            // Only the close description passes true as the third constructor argument, while all
            // the others pass false.
            return new AboutDialogButtonDescription(close, Resources.AboutDialog_Caption_CommandClose, true)
                       { AutomationId = new Guid("347f6a3a-b762-4b15-b280-ebdcc9756c66") };
        }

        /// <summary>
        /// Yields lazily in a fixed order: system info, then e-mail only when includeSendEmail is
        /// true, then copy. Each enumeration builds new descriptions and commands.
        /// </summary>
        internal IEnumerable<AboutDialogButtonDescription> GetDefaultButtons(bool includeSendEmail)
        {
            yield return CreateSystemInfoButton();
            if (includeSendEmail)
            {
                yield return CreateSendEmailButton();
            }

            yield return CreateCopyButton();
        }

        private static AboutDialogButtonDescription CreateCopyButton()
        {
            var copy = new DelegateCommand<IAboutDialogView>(view =>
                    {
                        var viewModel = view.DataContext as AboutDialogViewModel;
                        // When the DataContext is not an AboutDialogViewModel, or it yields null
                        // text, an empty string is copied instead.
                        var clipboardText = viewModel?.GetClipboardText() ?? string.Empty;
                        Clipboard.SetText(clipboardText);
                    });

            return new AboutDialogButtonDescription(copy, Resources.AboutDialog_Caption_CommandCopy, false)
                       { AutomationId = new Guid("86b25a03-a149-44fe-a15d-a9b7cb20b49f") };
        }

        private static AboutDialogButtonDescription CreateSystemInfoButton()
        {
            var systemInfo = new DelegateCommand<IAboutDialogView>(
                view =>
                    {
                        var viewModel = view.DataContext as AboutDialogViewModel;
                        // Does nothing when the DataContext is not an AboutDialogViewModel.
                        viewModel?.OnShowSystemInfo();
                    });

            return new AboutDialogButtonDescription(systemInfo, Resources.AboutDialog_Caption_CommandSystemInfo, false)
                       { AutomationId = new Guid("64989aa6-1f68-4082-8ce7-d2db979b3c62") };
        }

        private AboutDialogButtonDescription CreateSendEmailButton()
        {
            var sendEmail = new DelegateCommand<IAboutDialogView>(
                view =>
                    {
                        var viewModel = view.DataContext as AboutDialogViewModel;
                        viewModel?.OnSendEmail();
                    });

            return new AboutDialogButtonDescription(sendEmail, Resources.AboutDialog_Caption_CommandSend, false)
                       { AutomationId = new Guid("cdf49694-2b7a-4b40-a7a3-28b85f90f9fe") };
        }
    }
}

/*
 * Creates an error page whose data context is a new view model built from the wizard, the
 * bootstrapper and the given title and message, so each call yields a fresh page.
 */
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels;
using Ixtera.SAINT.Bootstrapper.Ui.Views;
using Ixtera.SAINT.Wizard;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders {
    internal class ErrorPageBuilder {
        internal ErrorPage Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string errorTitle, string errorMessage) {
            var viewModel = new ErrorPageViewModel(wizard, bootstrapper, errorTitle, errorMessage);
            return new ErrorPage {
                DataContext = viewModel
            };
        }
    }
}

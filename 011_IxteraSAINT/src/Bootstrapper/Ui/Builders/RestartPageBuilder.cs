/*
 * Wraps a new RestartPageViewModel, built from the wizard and the bootstrapper, in a RestartPage
 * as its data context and returns that page.
 */
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels;
using Ixtera.SAINT.Bootstrapper.Ui.Views;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    class RestartPageBuilder
    {
        internal RestartPage Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            var viewModel = new RestartPageViewModel(wizard, bootstrapper);
            return new RestartPage()
            {
                DataContext = viewModel
            };
        }
    }
}

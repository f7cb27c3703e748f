/*
 * Wraps a new ProgressPageViewModel, built from the wizard, the bootstrapper and the launch type,
 * in a ProgressPage as its data context and returns that page.
 */
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels;
using Ixtera.SAINT.Bootstrapper.Ui.Views;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    class ProgressPageBuilder
    {
        internal ProgressPage Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, LaunchType launchType)
        {
            var viewModel = new ProgressPageViewModel(wizard, bootstrapper, launchType);
            return new ProgressPage()
            {
                DataContext = viewModel
            };
        }
    }
}

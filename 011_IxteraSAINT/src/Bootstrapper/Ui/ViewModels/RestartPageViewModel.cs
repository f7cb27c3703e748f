/*
 * Offers a restart button whose command sets the bootstrapper's RestartRequested flag and then
 * shuts down the UI dispatcher. The order matters: the flag is already set when the dispatcher
 * loop ends.
 */
using Ixtera.SAINT.Wizard;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{
    internal class RestartPageViewModel : BaseSaintPageViewModel
    {
        public RestartPageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
            : base(wizard, bootstrapper)
        {
            RestartCommand = new DelegateCommand(ExecuteRestartCommand);
        }

        public DelegateCommand RestartCommand { get; }

        private void ExecuteRestartCommand()
        {
            Bootstrapper.RestartRequested = true;
            Bootstrapper.Dispatcher.InvokeShutdown();
        }
    }
}

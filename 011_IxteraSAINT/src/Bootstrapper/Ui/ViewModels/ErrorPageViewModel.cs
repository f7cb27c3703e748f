using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{
    /// <summary>
    /// The page that only tells why the setup cannot go on, and closes it.
    /// </summary>
    internal class ErrorPageViewModel : BaseSaintPageViewModel
    {
        public ErrorPageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string errorTitle, string errorMessage)
            : base(wizard, bootstrapper)
        {
            ErrorTitle = errorTitle;
            ErrorMessage = errorMessage;
            CloseCommand = new DelegateCommand(() => Bootstrapper.Close());
        }

        public string ErrorTitle { get; }

        public string ErrorMessage { get; }

        public DelegateCommand CloseCommand { get; }
    }
}

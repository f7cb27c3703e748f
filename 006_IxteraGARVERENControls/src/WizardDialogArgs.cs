
namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents a container for arguments needed to show a Wizard as a Dialog. 
    /// </summary>
    public class WizardDialogArgs : ContentDialogArgsBase<Wizard, IWizardDialogContext>
    {
        /// <summary>
        /// The Title of a Wizard Dialog.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="title">The Title of a Wizard Dialog.</param>
        /// <param name="wizard">The ´Wizard´ that is the view of the Wizard-dialog.</param>
        /// <param name="wizardDialogContext">The dialog context that controls the view and the returned result.</param>
        public WizardDialogArgs(string title, Wizard wizard, IWizardDialogContext wizardDialogContext)
        {
            Title = title;
            DialogView = wizard;
            DialogContext = wizardDialogContext;
        }
    }
}

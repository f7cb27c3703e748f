namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Shows a <see cref="Wizard"/> in a content dialog.
    /// </summary>
    public interface IWizardDialog
    {
        void Show(WizardDialogArgs wizardDialogArgs);

        TResult Show<TResult>(WizardDialogArgs wizardDialogArgs);
    }
}

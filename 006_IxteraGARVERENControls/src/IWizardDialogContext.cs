namespace Ixtera.GARVEREN.Controls
{
    using System.ComponentModel;

    /// <summary>
    /// The context of a wizard shown by <see cref="IWizardDialog"/>: help, closing and the errors
    /// that the dialog's buttons reflect.
    /// </summary>
    public interface IWizardDialogContext : IDialogContext, IDataErrorInfo
    {
    }

    /// <summary>
    /// A wizard context that hands back a result when the wizard closes.
    /// </summary>
    public interface IWizardDialogContext<out TResult> : IWizardDialogContext
    {
        TResult Result { get; }
    }
}

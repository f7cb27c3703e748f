namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Internal delegate declaration for notify CanExecute event.
    /// </summary>
    /// <param name="affectedPage">The affected Page.</param>
    internal delegate void CanExecuteChangedEventHandler(WizardPage affectedPage);
}

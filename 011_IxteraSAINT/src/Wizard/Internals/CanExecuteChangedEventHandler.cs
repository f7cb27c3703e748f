/*
 * Delegate whose handlers receive the wizard page affected by a can-execute change.
 */
namespace Ixtera.SAINT.Wizard.Internals
{
    internal delegate void CanExecuteChangedEventHandler(WizardPage affectedPage);
}

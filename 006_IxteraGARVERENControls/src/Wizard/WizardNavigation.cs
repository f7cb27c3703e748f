/*
 * One copy of the wizard navigation types of 011 (Ixtera.SAINT: Wizard/WizardProgressMode.cs,
 * Wizard/Navigation.cs, Wizard/Controls/IWizardNavigation.cs), in the same namespaces and shape,
 * for 006's Wizard control.
 */
namespace Ixtera.SAINT.Wizard
{
    public enum WizardProgressMode
    {
        SynchronousProgress = 0x0,
        AsynchronousProgress = 0x1,
    }

    public enum WizardNavigationState
    {
        None,
        AllowNext,
        AllowBack,
        RejectNext,
        RejectBack,
        AllowCancel,
        RejectCancel,
    }

    public delegate void WizardNavigationStateChangedEventHandler(WizardNavigationState wizardNavigationState);
}

namespace Ixtera.SAINT.Wizard.Controls
{
    public interface IWizardNavigation
    {
        event WizardNavigationStateChangedEventHandler NavigationStateChanged;
    }
}

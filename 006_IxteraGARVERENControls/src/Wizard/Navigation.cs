/*
 * Defines the navigation states a wizard control can report and the delegate that hands one state
 * to handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Wizard
{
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

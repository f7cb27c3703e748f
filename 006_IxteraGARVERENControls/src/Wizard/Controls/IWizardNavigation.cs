/*
 * Lets a wizard control announce when its allowed navigation changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Wizard.Controls
{
    public interface IWizardNavigation 
    {
        event WizardNavigationStateChangedEventHandler NavigationStateChanged;
    }
}

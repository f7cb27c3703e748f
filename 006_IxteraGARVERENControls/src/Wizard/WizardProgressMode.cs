/*
 * Lists the wizard progress modes: synchronous as 0 and asynchronous as 1.
 */
using System.Windows.Controls;
using System.Windows;
using Ixtera.SAINT.Wizard.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace Ixtera.SAINT.Wizard
{
    public enum WizardProgressMode 
    { 
        SynchronousProgress = 0x0, 
        AsynchronousProgress = 0x1, 
    } 
}

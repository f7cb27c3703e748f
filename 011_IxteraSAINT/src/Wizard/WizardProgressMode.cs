using Ixtera.SAINT.Wizard.Messaging;
using Ixtera.SAINT.Wizard.Messaging.Messages;
using System.Windows.Controls;
using System.Windows;
using Ixtera.SAINT.Wizard.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using Ixtera.SAINT.Wizard.Resources;
using Ixtera.SAINT.Wizard.Internals;
using Ixtera.SAINT.Wizard.Interfaces;
using Ixtera.SAINT.Wizard.Infrastructure;
using Ixtera.SAINT.Extensions.Linq;

namespace Ixtera.SAINT.Wizard
{
    public enum WizardProgressMode 
    { 
        SynchronousProgress = 0x0, 
        AsynchronousProgress = 0x1, 
    } 
}

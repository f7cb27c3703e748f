/*
 * Gives an implementer a settable WiX BootstrapperApplication reference.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper
{
    internal interface IBootstrapperTraceListener
    {
        BootstrapperApplication Bootstrapper { get; set; }
    }
}

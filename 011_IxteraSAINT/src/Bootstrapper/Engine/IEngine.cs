/*
 * Public engine surface: the variable stores, logging at a level, and string formatting.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    public interface IEngine : IVariablesProvider
    {
        void Log(LogLevel error, string s);

        string FormatString(string value);
    }
}

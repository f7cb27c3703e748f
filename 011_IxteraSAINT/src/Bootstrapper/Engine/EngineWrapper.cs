/*
 * Adapts the WiX bootstrapper application's Engine to the IEngine and IEngineInternal interfaces.
 * Logging, string formatting, detect, apply and embedded progress calls pass straight through to
 * that Engine. Variable access comes from the BootstrapperVariablesProvider base, which is built
 * on the same application.
 */
using System;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    class EngineWrapper :
        BootstrapperVariablesProvider, IEngine, IEngineInternal
    {
        private readonly Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine engine;

        public EngineWrapper(BootstrapperApplication application)
            : base(application)
        {
            engine = application.Engine;
        }

        public void Log(LogLevel error, string s)
        {
            engine.Log(error, s);
        }

        public string FormatString(string value)
        {
            return engine.FormatString(value);
        }

        public void Apply(IntPtr windowHandle)
        {
            engine.Apply(windowHandle);
        }

        /// <summary>
        /// A zero handle selects the Engine's parameterless Detect overload, and any other handle
        /// goes to the overload that takes a window handle.
        /// </summary>
        public void Detect(IntPtr hwnd)
        {
            if (hwnd != IntPtr.Zero)
                engine.Detect(hwnd);
            else
                engine.Detect();
        }

        public void SendEmbeddedProgress(int progressPercentage, int progressValue)
        {
            engine.SendEmbeddedProgress(progressPercentage, progressValue);
        }
    }
}

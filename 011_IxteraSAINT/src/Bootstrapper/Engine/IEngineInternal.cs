/*
 * Internal engine operations: Detect, whose window handle defaults to IntPtr.Zero, Apply, and
 * embedded progress reporting.
 */
using System;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    internal interface IEngineInternal : IEngine, IVariablesProvider
    {
        void Detect(IntPtr hwnd = default(IntPtr));

        void Apply(IntPtr windowHandle);

        void SendEmbeddedProgress(int progressPercentage, int progressValue);
    }
}

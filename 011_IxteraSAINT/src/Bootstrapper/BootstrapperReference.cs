/*
 * Keeps the bootstrapper application behind a WeakReference, so Current yields null before
 * Register runs or once that application has been collected.
 */
using System;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper
{
    internal static class BootstrapperReference
    {
        private static WeakReference reference;

        public static BootstrapperApplication Current => reference?.Target as BootstrapperApplication;

        public static void Register(BootstrapperApplication app)
        {
            reference = new WeakReference(app);
        }
    }
}

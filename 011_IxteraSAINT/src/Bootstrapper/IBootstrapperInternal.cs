using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.SAINT.Bootstrapper.Engine;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;

namespace Ixtera.SAINT.Bootstrapper
{
    internal interface IBootstrapperInternal : IBootstrapper
    {
        InstallType CurrentInstallType { get; }

        IDictionary<InstallType, HashSet<string>> InstallTypePackages { get; }

        // A DispatcherObject (WindowsBase), not a Window: a WPF type here would stop every implementation from
        // loading where WPF is missing (the silent install under Mono).
        System.Windows.Threading.DispatcherObject MainWindow { get; }

        void SetPackagesToInstall(InstallType installType);

        void StartPlanning();

        new IEngineInternal Engine { get; }

        IntPtr WindowHandle { get; }

        Command Command { get; }

        bool AllowDowngrade { get; set; }

        bool AllowSameVersionUpgrade { get; set; }

        void Close();

        event CancelEventHandler Closing;
    }
}

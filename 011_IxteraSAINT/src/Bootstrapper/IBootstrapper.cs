/*
 * Public surface of the bootstrapper: its engine, parsed application data, a WPF Dispatcher and a
 * settable restart flag. Events report completion of detect, plan and apply, along with progress,
 * package execution, cache acquisition and apply phase counts. A subscriber that updates WPF
 * objects from an event handler can use Dispatcher to run that work on the dispatcher's thread.
 */
using System;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;

namespace Ixtera.SAINT.Bootstrapper
{
    public interface IBootstrapper
    {
        Engine.IEngine Engine { get; }

        IBootstrapperApplicationData BootstrapperApplicationData { get; }

        Dispatcher Dispatcher { get; }

        bool RestartRequested { get; set; }

        event EventHandler<ApplyCompleteEventArgs> ApplyComplete;

        event EventHandler<PlanCompleteEventArgs> PlanComplete;

        event EventHandler<ProgressEventArgs> Progress;

        event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;

        event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;

        event EventHandler<CacheAcquireProgressEventArgs> CacheAcquireProgress;

        event EventHandler<ApplyPhaseCountArgs> ApplyPhaseCount;

        event EventHandler<DetectCompleteEventArgs> DetectComplete;
    }
}

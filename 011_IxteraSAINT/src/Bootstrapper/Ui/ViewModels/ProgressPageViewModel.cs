/*
 * Runs the install, uninstall or upgrade and shows its progress. Activation starts planning, plan
 * completion starts apply, and apply completion moves the wizard to the next page. Engine
 * callbacks and the window's Closing event share the canceling and canceled flags and the progress
 * counters under one lock. A close request does not close the window directly: it sets canceling,
 * which makes the next engine callback answer Cancel, and the window only closes once FinishCancel
 * has set canceled.
 */
using System;
using System.Linq;
using System.Windows.Shell;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;
using Ixtera.SAINT.Bootstrapper.Ui.Builders;
using Ixtera.SAINT.Notification;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{
    internal class ProgressPageViewModel : BaseSaintPageViewModel
    {
        /// <summary>
        /// Guards the flags and counters shared between the engine's callback thread and the UI's
        /// Closing handler.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly LaunchType launchType;
        private int cacheProgress;
        /// <summary>
        /// Set only by FinishCancel, just before Close, so that OnClosing lets that one close go
        /// through.
        /// </summary>
        private bool canceled;
        /// <summary>
        /// Set when the user first tries to close; every later engine callback then answers
        /// Result.Cancel.
        /// </summary>
        private bool canceling;
        private BusyIndicator cancelingIndicator;
        private int executeProgress;
        private int maximumProgress = 100;
        /// <summary>
        /// Number of apply phases, used as the divisor that averages cache and execute percentages
        /// into one value.
        /// </summary>
        private int phaseCount;
        private int progress;
        private string progressText;
        private TaskbarItemInfo taskbarProgress;

        public ProgressPageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, LaunchType launchType)
            : base(wizard, bootstrapper)
        {
            this.launchType = launchType;
            Bootstrapper.Progress += OnProgress;
            Bootstrapper.ExecuteProgress += OnExecuteProgress;
            Bootstrapper.ExecutePackageBegin += OnExecutePackageBegin;
            Bootstrapper.CacheAcquireProgress += OnCacheAcquireProgress;
            Bootstrapper.ApplyPhaseCount += OnApplyPhaseCount;

            // The taskbar item is created and attached through the dispatcher, because it belongs
            // to the main window's UI thread.
            Bootstrapper.Dispatcher.BeginInvoke(new Action(() =>
            {
                taskbarProgress = new TaskbarItemInfo();
                ((System.Windows.Window)Bootstrapper.MainWindow).TaskbarItemInfo = taskbarProgress;
            }));
        }

        public int MaximumProgress
        {
            get { return maximumProgress; }
            private set
            {
                maximumProgress = value;
                RaisePropertyChanged("MaximumProgress");
            }
        }

        public string ProgressText
        {
            get { return progressText; }
            set
            {
                progressText = value;
                RaisePropertyChanged("ProgressText");
            }
        }

        /// <summary>
        /// The stored value changes immediately, while the taskbar update is queued to the
        /// taskbar's dispatcher. The taskbar shows the fraction progress/MaximumProgress, e.g.
        /// 70/100 gives 0.7.
        /// </summary>
        public int ProgressValue
        {
            get { return progress; }
            set
            {
                progress = value;
                taskbarProgress.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        taskbarProgress.ProgressState = TaskbarItemProgressState.Normal;
                        taskbarProgress.ProgressValue = (double) progress/MaximumProgress;
                    }
                    catch (Exception exp)
                    {
                        Bootstrapper.Engine.Log(LogLevel.Error, exp.ToString());
                    }
                }));
                RaisePropertyChanged("ProgressValue");
            }
        }

        /// <summary>
        /// Closing is hooked only once the page is active, so from here on closing the window
        /// becomes a cancel request.
        /// </summary>
        protected override void OnActivate()
        {
            Bootstrapper.StartPlanning();
            Bootstrapper.Closing += OnClosing;
        }

        protected override void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            lock (syncRoot)
            {
                // A cancel that arrived during apply is confirmed to the engine, and the window is
                // closed instead of moving to the next page.
                if (canceling)
                {
                    e.Result = Result.Cancel;
                    FinishCancel();
                }
                else
                {
                    // Unhooks Closing first, so once apply has succeeded, closing the window no
                    // longer triggers a cancel.
                    Bootstrapper.Closing -= OnClosing;

                    System.Threading.Thread.Sleep(250);
                    taskbarProgress.Dispatcher.BeginInvoke(new Action(() => { taskbarProgress.ProgressState = TaskbarItemProgressState.None; }));

                    ExecutePageNextCommand();
                }
            }
        }

        /// <summary>
        /// A cancel requested during planning skips apply entirely and closes straight away.
        /// </summary>
        protected override void OnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
            if (!canceling)
            {
                lock (syncRoot)
                {
                    Bootstrapper.Engine.Apply(Bootstrapper.WindowHandle);
                }
            }
            else
            {
                FinishCancel();
            }
        }

        private void FinishCancel()
        {
            // Must be set before Close, because OnClosing keeps cancelling the close while this
            // flag is false.
            canceled = true;

            try
            {
                if (cancelingIndicator != null)
                {
                    cancelingIndicator.Dispose();
                    cancelingIndicator = null;
                }
            }
            catch (Exception exp)
            {
                Bootstrapper.Engine.Log(LogLevel.Error, "There was an error disposing the busy indicator! " + exp.Message);
            }

            Bootstrapper.Close();
        }

        /// <summary>
        /// Upgrade reuses the install verb; any other LaunchType throws.
        /// </summary>
        private string GetProgressVerb()
        {
            switch (launchType)
            {
                case LaunchType.Install:
                    return "Installing";
                case LaunchType.Upgrade:
                    return "Installing";
                case LaunchType.Uninstall:
                    return "Uninstalling";
                default:
                    throw new ArgumentOutOfRangeException(string.Format("LaunchType {0} is not a valid argument!", launchType));
            }
        }

        private void OnApplyPhaseCount(object sender, ApplyPhaseCountArgs e)
        {
            lock (syncRoot)
            {
                phaseCount = e.PhaseCount;
            }
        }

        private void OnCacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            lock (syncRoot)
            {
                cacheProgress = e.OverallPercentage;
                // Percentage of the current acquisition, e.g. Progress 30 of Total 120 gives 25.
                // It is only sent to an embedding parent.
                int progressPercentage = (int) ((decimal) e.Progress/(decimal) e.Total*100);
                // Averages the two overall percentages over the phases, e.g. cache 100 and execute
                // 40 with two phases gives 70.
                ProgressValue = (cacheProgress + executeProgress)/phaseCount;

                // Progress is forwarded to the parent process only when the bundle runs embedded.
                if (Bootstrapper.Command.Display == Display.Embedded)
                    Bootstrapper.Engine.SendEmbeddedProgress(progressPercentage, ProgressValue);
                e.Result = canceling ? Result.Cancel : Result.Ok;
            }
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            lock (syncRoot)
            {
                // The first close attempt starts cancelling. The close itself stays blocked until
                // FinishCancel sets canceled and closes again.
                if (!canceling)
                    StartCanceling();

                if (!canceled)
                    e.Cancel = true;
            }
        }

        private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            lock (syncRoot)
            {
                // Cancelling before a package starts keeps the engine from beginning any further
                // packages.
                e.Result = canceling ? Result.Cancel : Result.Ok;
            }
        }

        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            lock (syncRoot)
            {
                executeProgress = e.OverallPercentage;
                UpdateProgressMessage(e.PackageId, e.ProgressPercentage);
                ProgressValue = (cacheProgress + executeProgress)/phaseCount;

                if (Bootstrapper.Command.Display == Display.Embedded)
                    Bootstrapper.Engine.SendEmbeddedProgress(e.ProgressPercentage, ProgressValue);

                e.Result = canceling ? Result.Cancel : Result.Ok;
            }
        }

        private void OnProgress(object sender, ProgressEventArgs e)
        {
            lock (syncRoot)
            {
                e.Result = canceling ? Result.Cancel : Result.Ok;
            }
        }

        /// <summary>
        /// The busy indicator is created only once, however many times the user tries to close.
        /// </summary>
        private void StartCanceling()
        {
            canceling = true;

            if (cancelingIndicator == null)
                cancelingIndicator = new BusyIndicator(Bootstrapper.MainWindow);
        }

        /// <summary>
        /// Looks up the package by Id to show its title. A package with an empty title shows a
        /// blank name, and an Id matching the related bundle GUID shows a generic update message.
        /// </summary>
        private void UpdateProgressMessage(string packageId, int progressPercentage)
        {
            string packageDescr = string.Empty;
            IPackageInfo package = Bootstrapper.BootstrapperApplicationData.Packages.FirstOrDefault(p => p.Id == packageId);

            if (package != null)
            {
                if (!string.IsNullOrEmpty(package.Title))
                    packageDescr = package.Title;
                string installVerb = GetProgressVerb();
                ProgressText = string.Format("{0} component {1} ... [{2}%]", installVerb, packageDescr, progressPercentage);
            }
            else
            {
                Guid relatedBundleGuid;

                if (Guid.TryParse(packageId, out relatedBundleGuid) && relatedBundleGuid == Bootstrapper.BootstrapperApplicationData.RelatedBundleGuid)
                {
                    Bootstrapper.Engine.Log(LogLevel.Standard, string.Format("Progress for related bundle: {0}", progressPercentage));
                    ProgressText = string.Format("Updating components ... [{0}%]", progressPercentage);
                }
                else
                {
                    // An unknown package is only logged; ProgressText keeps its previous value.
                    Bootstrapper.Engine.Log(LogLevel.Standard, string.Format("Progress for unknown package: {0}", progressPercentage));
                }
            }
        }
    }
}

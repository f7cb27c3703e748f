/*
 * Runs the plan and apply phases of a WiX Burn install and reports them on screen. Activating the
 * mask starts planning. The plan callbacks replace package and feature requests with the user's
 * selection, unless uninstalling or nothing was selected, and record which packages will execute.
 * Plan completion starts Apply. The cache and execute progress callbacks each store a percentage,
 * and the shown progress is their average. Every engine callback answers Cancel once the Cancel
 * command sets Canceled. Errors from any phase set Failed, and apply completion then chooses the
 * Cancel, Restart, Failed or Next transition.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;
using Ixtera.SAINT.Bootstrapper.ApplicationData;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    [Export(typeof(IDialogMaskViewModel))]
    public class ApplyingViewModel : DialogMaskBase
    {
        #region Fields (11)

        private readonly ShellViewModel _shellViewModel;
        private WixBootstrapper _bootstrapperApplication;
        private BootstrapperApplicationData _bootstrapperApplicationData;
        private BusyIndicator _busyIndicator;
        /// <summary>
        /// Overall caching percentage from 0 to 100. It is set to 100 when caching completes and is
        /// averaged with _executeProgress to give Progress.
        /// </summary>
        private int _cacheProgress;
        private bool _canceled;
        private int _executeProgress;
        /// <summary>
        /// Maps each package that will execute to its position in plan order. It is cleared at
        /// PlanBegin and filled at PlanPackageComplete, always under lock(this).
        /// </summary>
        private Dictionary<string, int> _executingPackageOrderIndex;
        private ICollection<GARVERENCommand> _maskCommands;
        private string _message = Resources.Resources.Processing + "...";
        private int _progress;

        #endregion Fields
        #region Constructors (2)

        [ImportingConstructor]
        public ApplyingViewModel(WixBootstrapper bootstrapperApplication, ShellViewModel shellViewModel)
            : this("Default.Applying", bootstrapperApplication, shellViewModel)
        {
        }

        /// <summary>
        /// All engine handlers are attached here, before OnDialogMaskActivated calls Plan, so the
        /// first plan callback already reaches this instance.
        /// </summary>
        protected ApplyingViewModel(string maskId, WixBootstrapper bootstrapperApplication, ShellViewModel shellViewModel)
            : base(maskId)
        {
            _bootstrapperApplication = bootstrapperApplication;
            _shellViewModel = shellViewModel;
            _executingPackageOrderIndex = new Dictionary<string, int>();
            // The iterator is read into a list once, so MaskCommands returns the same command
            // objects on every call.
            _maskCommands = new List<GARVERENCommand>(this.InitializeCommands());

            _bootstrapperApplication.ExecuteMsiMessage += ExecuteMsiMessage;
            _bootstrapperApplication.ExecuteProgress += ApplyExecuteProgress;
            _bootstrapperApplication.PlanBegin += PlanBegin;
            _bootstrapperApplication.ExecutePackageBegin += OnExecutePackageBegin;
            _bootstrapperApplication.PlanPackageBegin += OnPlanPackageBegin;
            _bootstrapperApplication.PlanPackageComplete += PlanPackageComplete;
            _bootstrapperApplication.PlanMsiFeature += OnPlanMsiFeature;
            _bootstrapperApplication.Progress += ApplyProgress;
            _bootstrapperApplication.CacheAcquireProgress += CacheAcquireProgress;
            _bootstrapperApplication.CacheComplete += OnCacheComplete;
            _bootstrapperApplication.ApplyComplete += ApplyCompleted;
            _bootstrapperApplication.PlanComplete += PlanCompleted;
            _bootstrapperApplication.ExecutePackageComplete += OnExecutePackageComplete;
            _bootstrapperApplication.Error += OnError;
        }

        #endregion Constructors
        #region Properties (5)

        /// <summary>
        /// Set only by the Cancel command. The progress and message handlers read it and answer
        /// Result.Cancel to the engine.
        /// </summary>
        public bool Canceled
        {
            get => @_canceled;
            set
            {
                if (@_canceled == value)
                {
                    return;
                }

                @_canceled = value;
                this.RaisePropertyChanged("Canceled");
            }
        }

        /// <summary>
        /// Set by any planning, caching, execution or error callback that reports a failure, and
        /// read only when apply completes. It raises no change notification.
        /// </summary>
        public bool Failed { get; set; }

        public override ICollection<GARVERENCommand> MaskCommands => @_maskCommands;

        public string Message
        {
            get => @_message;
            set
            {
                if (@_message == value)
                {
                    return;
                }

                @_message = value;
                this.RaisePropertyChanged("Message");
            }
        }

        public int Progress
        {
            get => @_progress;
            set
            {
                if (@_progress == value)
                {
                    return;
                }

                @_progress = value;
                this.RaisePropertyChanged("Progress");
            }
        }

        #endregion Properties

        #region Methods (21)

        // Private Methods (21) 

        private void ApplyCompleted(object sender, ApplyCompleteEventArgs e)
        {
            // Canceled is checked before Failed, so a run that was canceled goes to the Cancel
            // mask even if errors were also reported.
            if (this.Canceled)
            {
                this.RequestMaskTransition("Cancel");
                return;
            }

            if (Failed)
            {
                // After a failure only RestartRequired leads to Restart; RestartInitiated and no
                // restart both lead to Failed.
                if (e.Restart == ApplyRestart.RestartRequired)
                {
                    this.RequestMaskTransition("Restart");
                    return;
                }

                this.RequestMaskTransition("Failed");
                return;
            }

            // On success either restart value flags the bootstrapper and still moves on through
            // Next.
            if (e.Restart == ApplyRestart.RestartRequired || e.Restart == ApplyRestart.RestartInitiated)
            {
                this._bootstrapperApplication.RestartRequested = true;
            }

            this.RequestMaskTransition("Next");
        }

        private void ApplyExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            // Engine callbacks that touch the progress fields, the order index or Canceled are
            // serialized on this instance.
            lock (this)
            {
                this._executeProgress = e.OverallPercentage;
                this.UpdateProgress(e.PackageId);
                if (this._bootstrapperApplication.Command.Display == Display.Embedded)
                {
                    // In embedded mode the package percentage and the combined overall progress
                    // are forwarded to the parent engine.
                    this._bootstrapperApplication.Engine.SendEmbeddedProgress(e.ProgressPercentage, this.Progress);
                }

                // Returning Cancel here is what actually stops execution; the Cancel command only
                // raises the flag.
                e.Result = this.Canceled ? Result.Cancel : Result.Ok;
            }
        }

        private void ApplyProgress(object sender, ProgressEventArgs e)
        {
            lock (this)
            {
                // This handler only relays cancellation and does not change the shown progress.
                e.Result = this.Canceled ? Result.Cancel : Result.Ok;
            }
        }

        private void CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            lock (this)
            {
                this._cacheProgress = e.OverallPercentage;
                // Cache progress may name a container rather than a package; UpdateProgress then
                // finds no package and falls back to the id or a bundle title.
                this.UpdateProgress(e.PackageOrContainerId);

                e.Result = this.Canceled ? Result.Cancel : Result.Ok;
            }
        }

        private void ExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
        {
            lock (this)
            {
                // MSI messages also answer Cancel, so cancellation takes effect while an MSI
                // package is running.
                e.Result = this.Canceled ? Result.Cancel : Result.Ok;
            }
        }

        /// <summary>
        /// Builds one Cancel command that only sets the flag. The engine stops at its next
        /// callback, and ApplyCompleted then moves to the Cancel mask.
        /// </summary>
        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            yield return new GARVERENCommand(obj => Canceled = true)
            {
                ControlCaption = Resources.Resources.Cancel
            };
        }

        /// <summary>
        /// Conditional("DEBUG") removes calls to this method from non-DEBUG builds. It writes one
        /// line per top-level package, starting with a blank line, as a single verbose log entry.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void LogPlannedState()
        {
            var stringBuilder = new System.Text.StringBuilder(Environment.NewLine);
            foreach (var package in ApplicationData.ApplicationData.CurrentDefaultApplicationData.Packages)
            {
                this.LogStateChange(stringBuilder, package, 0);
            }

            this._bootstrapperApplication.Engine.Log(LogLevel.Verbose, stringBuilder.ToString());
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void LogPlannedState(System.Text.StringBuilder stringBuilder, IPackageInfo package, int indent = 1)
        {
            // Indent is raised before children are written. With the default indent of 1, direct
            // features and child packages are indented two tabs.
            indent++;
            if (package.Features != null && package.Features.Count > 0)
            {
                foreach (var feature in package.Features)
                {
                    this.LogStateChange(stringBuilder, feature, indent);
                    // Each feature and child package is written and then descended into, so the
                    // tree is written depth first.
                    this.LogPlannedState(stringBuilder, feature, indent);
                }
            }

            if (package.ChildPackages != null && package.ChildPackages.Count > 0)
            {
                foreach (var childPackage in package.ChildPackages)
                {
                    this.LogStateChange(stringBuilder, childPackage, indent);
                    this.LogPlannedState(stringBuilder, childPackage, indent);
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void LogPlannedState(System.Text.StringBuilder stringBuilder, IFeatureInfo feature, int indent)
        {
            // Child features are written one level deeper than their parent but are not descended
            // into further.
            indent++;
            foreach (var childFeature in feature.ChildFeatures)
            {
                this.LogStateChange(stringBuilder, childFeature, indent);
            }
        }

        /// <summary>
        /// Writes one line holding tabs for the indent, a state marker and the item id. "+" means
        /// it will be installed and is not yet, "=+" means it stays installed, "-" means it will be
        /// removed, and "=-" means it stays absent. For example, indent 2 with ShouldBeInstalled
        /// true and IsInstalled false gives two tabs, then "+ " and the id.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void LogStateChange(System.Text.StringBuilder stringBuilder, IInstallableItem item, int indent)
        {
            stringBuilder.Append(new string('\t', indent));

            if (item.ShouldBeInstalled && !item.IsInstalled)
            {
                stringBuilder.Append("+");
            }
            if (item.ShouldBeInstalled && item.IsInstalled)
            {
                stringBuilder.Append("=+");
            }

            if (!item.ShouldBeInstalled && item.IsInstalled)
            {
                stringBuilder.Append("-");
            }
            if (!item.ShouldBeInstalled && !item.IsInstalled)
            {
                stringBuilder.Append("=-");
            }

            stringBuilder.Append(" ").Append(item.Id).AppendLine();
        }

        private void OnCacheComplete(object sender, CacheCompleteEventArgs e)
        {
            // A negative status is a failure code, which is logged in hex.
            if (e.Status < 0)
            {
                this._bootstrapperApplication.Engine.Log(LogLevel.Error, string.Format("Caching reported error 0x{0:x}.", e.Status));
                this.Failed = true;
            }

            lock (this)
            {
                // Caching counts as done, so from here on the shown progress is at least 50. For
                // example, execute 0 gives (100 + 0) / 2 = 50.
                this._cacheProgress = 100;
                // Only the progress is refreshed; the message keeps naming the executing package.
                this.Progress = (this._cacheProgress + this._executeProgress) / 2;
            }
        }

        private void OnError(object sender, ErrorEventArgs e)
        {
            var packageName = e.PackageId;
            // The package's display name is used when the application data has one; otherwise the
            // raw package id is logged.
            var package = this._bootstrapperApplicationData.Data.Packages.FirstOrDefault(p => p.Id == e.PackageId);
            if (package != null && !string.IsNullOrEmpty(package.DisplayName))
            {
                packageName = package.DisplayName;
            }

            this._bootstrapperApplication.Engine.Log(
                LogLevel.Error,
                string.Format("Encountered error during installation of {0}: {1} - {2} returned with result {3} (Error type {4}).", packageName,
                e.ErrorCode, e.ErrorMessage, e.Result, e.ErrorType));

            this.Failed = true;
        }

        private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs executePackageBeginEventArgs)
        {
            // The message switches to the new package as soon as it starts, before any execute
            // progress arrives for it.
            lock (this)
            {
                this.UpdateProgress(executePackageBeginEventArgs.PackageId);
            }
        }

        private void OnExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            if (e.Status < 0)
            {
                this.Failed = true;
            }
        }

        private void OnPlanMsiFeature(object sender, PlanMsiFeatureEventArgs e)
        {
            // For an uninstall, or when the user made no selection, the engine's own feature plan
            // is left unchanged.
            if (_shellViewModel.InstallCommand == InstallCommand.Uninstall
                || !ApplicationData.ApplicationData.CurrentDefaultApplicationData.UserHasSelected)
            {
                return;
            }

            var feature = ApplicationData.ApplicationData.CurrentDefaultApplicationData.FindFeature(e.PackageId, e.FeatureId);
            if (feature != null)
            {
                // A known feature is forced to Local or Absent from the user's choice; a feature
                // that is not found keeps the engine's default state.
                e.State = feature.ShouldBeInstalled ? FeatureState.Local : FeatureState.Absent;
            }
        }

        private void OnPlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            // The same rule as for features: package requests are replaced only for a
            // non-uninstall run with a user selection.
            if (_shellViewModel.InstallCommand == InstallCommand.Uninstall
                || !ApplicationData.ApplicationData.CurrentDefaultApplicationData.UserHasSelected)
            {
                return;
            }

            var package = ApplicationData.ApplicationData.CurrentDefaultApplicationData.FindPackage(e.PackageId);
            if (package != null)
            {
                e.State = package.ShouldBeInstalled ? RequestState.Present : RequestState.Absent;
            }
        }

        private void PlanBegin(object sender, PlanBeginEventArgs e)
        {
            lock (this)
            {
                // A new plan starts numbering executing packages from 0 again.
                this._executingPackageOrderIndex.Clear();
            }
        }

        private void PlanCompleted(object sender, PlanCompleteEventArgs e)
        {
            // A failed plan goes straight to the Failed mask, and Apply is never called.
            if (e.Status < 0)
            {
                this.RequestMaskTransition("Failed");
                return;
            }

            // Applying starts only after a successful plan, with IntPtr.Zero passed as the parent
            // window handle.
            this._bootstrapperApplication.Engine.Apply(IntPtr.Zero);
        }

        private void PlanPackageComplete(object sender, PlanPackageCompleteEventArgs e)
        {
            if (e.Status < 0)
            {
                this._bootstrapperApplication.Engine.Log(
                    LogLevel.Error,
                    string.Format(
                        "Encountered error during planning of {0} ({1}: {2} -> {3}): Error code {4:x}.",
                        e.PackageId,
                        e.Execute,
                        e.State,
                        e.Requested,
                        e.Status
                    )
                );

                this.Failed = true;
            }

            // Packages with no execute action are not numbered.
            if (e.Execute == ActionState.None)
            {
                return;
            }

            lock (this)
            {
                // The index is the count before adding, so the first executing package gets 0 and
                // the second gets 1. Dictionary.Add throws if the same id arrives twice within one
                // plan.
                this._executingPackageOrderIndex.Add(e.PackageId, this._executingPackageOrderIndex.Count);
            }
        }

        /// <summary>
        /// Returns the bundle title when the id is a GUID equal to RelatedBundleGuid and a title is
        /// set. Otherwise it returns the id unchanged; an id that is not a GUID, including an empty
        /// string, is returned as is.
        /// </summary>
        private string TryGetRelatedBundleTitle(string packageId)
        {
            var packageGuid = Guid.Empty;
            try
            {
                packageGuid = new System.Guid(packageId);
            }
            catch (FormatException)
            {
                return packageId;
            }

            var applicationData = ApplicationData.ApplicationData.CurrentDefaultApplicationData;
            if (packageGuid != Guid.Empty
                && applicationData.RelatedBundleGuid == packageGuid
                && !string.IsNullOrEmpty(applicationData.Title))
            {
                return applicationData.Title;
            }

            return packageId;
        }

        /// <summary>
        /// Sets both the message and the overall progress. Whether a package name is shown depends
        /// on the raw id, not on the resolved name.
        /// </summary>
        private void UpdateProgress(string packageId)
        {
            var packageName = packageId;
            var package = this._bootstrapperApplicationData.Data.Packages.FirstOrDefault(p => p.Id == packageId);
            if (package != null && !string.IsNullOrEmpty(package.DisplayName))
            {
                packageName = package.DisplayName;
            }
            else
            {
                packageName = TryGetRelatedBundleTitle(packageId);
            }

            if (string.IsNullOrEmpty(packageId))
            {
                this.Message = Resources.Resources.Processing + "...";
            }
            else
            {
                this.Message = Resources.Resources.Processing + " " + packageName + "...";
            }

            // Integer division truncates: cache 33 and execute 0 give 16, and cache 100 and
            // execute 40 give 70.
            this.Progress = (this._cacheProgress + this._executeProgress) / 2;
        }

        #endregion Methods
        #region Overrides

        /// <summary>
        /// The busy indicator is created asynchronously on the UI thread.
        /// </summary>
        public override void OnDialogMaskActivated()
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => this._busyIndicator = new BusyIndicator()));
            // The application data must exist before Plan, because later callbacks look packages
            // up in it through UpdateProgress and OnError.
            this._bootstrapperApplicationData = new BootstrapperApplicationData();
            // Plan starts the chain of callbacks: PlanBegin, the package and feature plans,
            // PlanComplete, Apply, and finally ApplyComplete.
            this._bootstrapperApplication.Engine.Plan(this._shellViewModel.LaunchAction);
        }

        protected override void RequestMaskTransition(string transitionInput)
        {
            if (this._busyIndicator != null)
            {
                // Disposal is queued on the UI dispatcher because the indicator was created there,
                // while transitions can be requested from engine callbacks.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new Action(() =>
                        {
                            this._busyIndicator.Dispose();
                            this._busyIndicator = null;
                        }));
            }

            base.RequestMaskTransition(transitionInput);
        }

        #endregion Overrides
    }
}

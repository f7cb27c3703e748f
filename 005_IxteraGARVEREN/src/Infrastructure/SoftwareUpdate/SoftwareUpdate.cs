/*
 * Drives a software update through a fixed state machine: check, download, install. Each public
 * action and each provider callback calls MoveToNextState with a reason, and the transitions table
 * either picks the next State or throws for a pair it lacks. A check runs the provider's Locate on
 * the thread pool. A continuation on the caller's synchronization context then moves the state,
 * raises UpdateCheckCompleted and restarts the auto-check timer. Downloads are left to the update
 * provider, whose progress and completion events are forwarded after the state moves.
 * ExecuteUpdate starts the downloaded file only when its path resolves inside the provider's local
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Ixtera.GARVEREN.Infrastructure.SoftwareUpdate
{
    [Export(typeof(ISoftwareUpdate))]
    public class SoftwareUpdate : NotificationObject, ISoftwareUpdate
    {
        #region states
        /// <summary>
        /// Static, so every instance of this class takes the same lock for its state changes; it
        /// guards only the read, lookup and write in MoveToNextState, not the public entry points.
        /// </summary>
        private static readonly object lockObject = new object();

        /// <summary>
        /// Not assigned in the constructor, so it starts at the enum's zero value; a check can only
        /// begin when it equals SoftwareUpdateState.Default.
        /// </summary>
        private SoftwareUpdateState state;

        // state transitions
        private readonly Dictionary<SoftwareUpdateStateTransition, SoftwareUpdateState> transitions;
        #endregion

        #region Member

        private readonly Logging.ILoggerFacade loggerFacade;

        /// <summary>
        /// Written by the background Locate call and read by GetUpdateAsync, CancelGetUpdateAsync,
        /// GetFileFullPath and the check continuation; it is null after a check that found nothing.
        /// </summary>
        private UpdateInfo updateInfo;

        // protocol realistation
        private readonly IUpdateProvider updateProvider;

        #endregion

        #region ctor
        [ImportingConstructor]
        public SoftwareUpdate(IUpdateProvider updateProvider, Logging.ILoggerFacade loggerFacade)
        {
            // configure transitions
            this.transitions = new Dictionary<SoftwareUpdateStateTransition, SoftwareUpdateState>();
            // Any state and reason pair not listed here makes MoveToNextState throw. Example:
            // Checking with HasLocalUpdate goes straight to ReadyToInstall and skips the download
            // states, while Checking with HasUpdate stops at ReadyToGet until GetUpdateAsync is
            // called.
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Default, SoftwareUpdateStateTransitionReason.Check),
                SoftwareUpdateState.Checking);
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Checking, SoftwareUpdateStateTransitionReason.HasUpdate),
                SoftwareUpdateState.ReadyToGet);
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Checking, SoftwareUpdateStateTransitionReason.HasNoUpdate),
                SoftwareUpdateState.Default);
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Checking, SoftwareUpdateStateTransitionReason.HasLocalUpdate),
                SoftwareUpdateState.ReadyToInstall);
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Checking, SoftwareUpdateStateTransitionReason.Error),
                SoftwareUpdateState.Default);
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.ReadyToGet, SoftwareUpdateStateTransitionReason.Get),
                SoftwareUpdateState.Getting);
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Getting, SoftwareUpdateStateTransitionReason.GetCompleted),
                SoftwareUpdateState.ReadyToInstall);
            // Cancelling takes two steps: CancelGetUpdateAsync moves Getting to Canceling, then
            // the provider's completion with Cancelled set moves Canceling on to ReadyToGet.
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Getting, SoftwareUpdateStateTransitionReason.Cancel),
                SoftwareUpdateState.Canceling);
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Canceling, SoftwareUpdateStateTransitionReason.Cancel),
                SoftwareUpdateState.ReadyToGet);
            // A failed download goes back to ReadyToGet, so GetUpdateAsync can be called again
            // with the same updateInfo.
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.Getting, SoftwareUpdateStateTransitionReason.Error),
                SoftwareUpdateState.ReadyToGet);
            // Install closes the cycle at Default, the only state from which a new check can
            // start.
            this.transitions.Add(new SoftwareUpdateStateTransition(SoftwareUpdateState.ReadyToInstall, SoftwareUpdateStateTransitionReason.Install),
                SoftwareUpdateState.Default);

            // fix data
            this.updateProvider = updateProvider;
            this.loggerFacade = loggerFacade;

            // forward events
            this.updateProvider.GetUpdateProgressChanged += this.OnGetUpdateProgressChanged;
            // Subscribed once for the life of this instance; the completion handler moves the
            // state before re-raising, while the progress handler only re-raises.
            this.updateProvider.GetUpdateCompleted += this.OnGetUpdateCompleted;
        }

        #endregion

        #region events
        public event AsyncCompletedEventHandler GetUpdateCompleted;
        public event ProgressChangedEventHandler GetUpdateProgressChanged;
        public event UpdateCheckCompletedEventHandler UpdateCheckCompleted;

        #endregion

        #region Properties

        /// <summary>
        /// Get a value indicating whether the auto update functionality is enabled 
        /// </summary>
        /// <returns>true if the auto update is enabled otherwise false</returns>
        public bool IsEnabled
        {
            // Reads false between a tick and the end of the check that tick starts, because the
            // tick stops the timer and only the check's continuation starts it again.
            get { return this.AutoCheckTimer != null && this.AutoCheckTimer.IsEnabled; }
        }

        /// <summary>
        /// Gets the current <see cref="SoftwareUpdateState"/> of the service.
        /// </summary>
        public SoftwareUpdateState State
        {
            get { return this.state; }
            // Every set raises PropertyChanged, even when the value is unchanged; in this class
            // only MoveToNextState writes it.
            internal set
            {
                this.state = value;
                this.RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// Cancels the get application update
        /// </summary>
        public void CancelGetUpdateAsync()
        {
            // The transition runs before the provider call, so calling this in any state other
            // than Getting or Canceling throws and the provider is never asked to cancel.
            this.MoveToNextState(SoftwareUpdateStateTransitionReason.Cancel);
            this.updateProvider.CancelGetUpdateAsync(this.updateInfo);
        }

        /// <summary>
        /// Checks for software updates async
        /// </summary>
        public void CheckForUpdateAsync()
        {
            this.DoCheckForUpdateAsync(UpdateCheckTriggerType.Manual);
        }

        /// <summary>
        /// Executes the software update
        /// </summary>
        public void ExecuteUpdate()
        {
            // Null when the provider has no local path, the update has no file name, or the
            // resolved path lies outside that folder; File.Exists then returns false and nothing
            // is started.
            var fullPath = GetFileFullPath();

            if (File.Exists(fullPath))
            {
                Process.Start(fullPath);
            }

            // The state moves to Default whether or not a file was started; the transition throws
            // unless the state is ReadyToInstall.
            this.MoveToNextState(SoftwareUpdateStateTransitionReason.Install);
        }

        /// <summary>
        /// Gets the application update async
        /// </summary>
        public void GetUpdateAsync()
        {
            // Valid only from ReadyToGet; the provider is called only once the state is Getting,
            // so its completion event finds a state it can leave.
            this.MoveToNextState(SoftwareUpdateStateTransitionReason.Get);
            this.updateProvider.GetUpdateAsync(this.updateInfo);
        }

        /// <summary>
        /// Initializes the automatic check for new updates.
        /// On every check a UpdateCheckCompleted event is raised
        /// </summary>
        /// <param name="timeSpan"></param>
        public void InitializeAutoCheck(TimeSpan timeSpan)
        {
            // Repeat calls are ignored until StopAutoCheck clears the flag; a later call then
            // builds a new timer with the new interval.
            if (!this.IsAutoCheckInitialized)
            {
                this.AutoCheckTimer = new DispatcherTimer();
                this.AutoCheckTimer.Interval = timeSpan;
                this.AutoCheckTimer.Tick += this.OnAutoCheckTimerTick;

                // initially call check for update async 
                this.DoCheckForUpdateAsync(UpdateCheckTriggerType.Automatic);

                // Started right after the first check is queued; that check's continuation cannot
                // run before this method returns on the same context.
                this.AutoCheckTimer.Start();
                this.IsAutoCheckInitialized = true;
            }
        }

        /// <summary>
        /// Stop automatic check for new updates
        /// </summary>
        public void StopAutoCheck()
        {
            if (this.IsAutoCheckInitialized)
            {
                if (this.AutoCheckTimer != null)
                {
                    // The timer object is kept, so IsEnabled reads false; a check already under
                    // way will not restart it, because IsAutoCheckInitialized is false by the time
                    // its continuation runs.
                    this.AutoCheckTimer.Stop();
                    this.AutoCheckTimer.Tick -= this.OnAutoCheckTimerTick;
                }

                this.IsAutoCheckInitialized = false;
            }
        }

        #endregion

        #region Member

        internal DispatcherTimer AutoCheckTimer { get; set; }

        internal bool IsAutoCheckInitialized { get; set; }

        #endregion

        #region transition

        /// <summary>
        /// Executes state change using software update state transitions.
        /// </summary>
        /// <param name="softwareUpdateStateTransitionReason"><see cref="SoftwareUpdateStateTransitionReason"/></param>
        internal void MoveToNextState(SoftwareUpdateStateTransitionReason softwareUpdateStateTransitionReason)
        {
            lock (lockObject)
            {
                // A fresh transition object works as the lookup key because
                // SoftwareUpdateStateTransition compares by state and reason, not by reference.
                var transition = new SoftwareUpdateStateTransition(this.State, softwareUpdateStateTransitionReason);

                SoftwareUpdateState updateState;
                // On a missing pair State is left unchanged and InvalidOperationException names
                // the current state and reason; no method in this class catches it.
                if (!this.transitions.TryGetValue(transition, out updateState))
                    throw new InvalidOperationException(string.Format("Invalid transition: {0} -> {1} ", this.State, softwareUpdateStateTransitionReason));

                this.State = updateState;
            }
        }
        #endregion

        #region private helper

        /// <summary>
        /// Check for software updates
        /// </summary>
        private void DoCheckForUpdateAsync(UpdateCheckTriggerType triggerType)
        {
            // In any state other than Default the call does nothing: no check runs and no
            // UpdateCheckCompleted is raised, so a manual check during a download or during
            // another check is dropped.
            if (this.State == SoftwareUpdateState.Default)
            {
                this.MoveToNextState(Infrastructure.SoftwareUpdate.SoftwareUpdateStateTransitionReason.Check);

                // TaskScheduler.FromCurrentSynchronizationContext needs a current synchronization
                // context, so this must be called from a thread that has one, such as the WPF
                // dispatcher thread that also runs DispatcherTimer ticks.
                Task.Run(() =>
                {
                    // ask for the current update info
                    this.updateInfo = this.updateProvider.Locate();
                },
                 default(System.Threading.CancellationToken) //NOSONAR
                 ).ContinueWith(task1 =>
                    {
                        // An exception thrown by Locate shows up here wrapped in an
                        // AggregateException; it is logged and moves Checking back to Default.
                        if (task1.Exception != null)
                        {
                            this.loggerFacade.Log(typeof(SoftwareUpdate), Logging.Category.Error,
                                "Exception during locating software update async", task1.Exception);

                            this.MoveToNextState(Infrastructure.SoftwareUpdate.SoftwareUpdateStateTransitionReason.Error);
                        }
                        else
                        {
                            // Check the obtain update result
                            if (this.updateInfo != null)
                            {
                                if (this.updateInfo.UpdateLocation == UpdateLocation.Local)
                                {
                                    this.MoveToNextState(Infrastructure.SoftwareUpdate.SoftwareUpdateStateTransitionReason.HasLocalUpdate);
                                }
                                else
                                {
                                    this.MoveToNextState(Infrastructure.SoftwareUpdate.SoftwareUpdateStateTransitionReason.HasUpdate);
                                }
                            }
                            else
                            {
                                // A null result from Locate counts as no update and returns the
                                // state to Default.
                                this.MoveToNextState(Infrastructure.SoftwareUpdate.SoftwareUpdateStateTransitionReason.HasNoUpdate);
                            }
                        }

                        // The state has already moved when this event is raised, so handlers read
                        // the post-check State.
                        var updateCheckCompleted = this.UpdateCheckCompleted;
                        if (updateCheckCompleted != null)
                        {
                            // Unwraps a single inner exception. Example: Locate throws an
                            // IOException, the aggregate holds one inner exception, and handlers
                            // receive the IOException itself. With several inner exceptions the
                            // aggregate is passed on, and after a successful check Error is null.
                            Exception ex = task1.Exception != null && task1.Exception.InnerExceptions.Count == 1 ? task1.Exception.InnerExceptions.First() : task1.Exception;
                            updateCheckCompleted.Invoke(this, new UpdateCheckCompletedEventHandlerArgs(this.updateInfo, triggerType, ex));
                        }

                        // Fire auto check for new software update again
                        // Note: Start auto check only if it is not started and StopAutoCheck method was not used
                        if (this.AutoCheckTimer != null)
                        {
                            // Restarts the timer only while auto check is still initialized and
                            // the timer is stopped, so a manual check never starts a timer that
                            // StopAutoCheck stopped.
                            if (!this.AutoCheckTimer.IsEnabled)
                            {
                                // only enable the timer for the auto mode
                                if (this.IsAutoCheckInitialized)
                                {
                                    this.AutoCheckTimer.Start();
                                }
                            }
                        }
                    },
                                                                               System.Threading.CancellationToken.None,
                                                                               System.Threading.Tasks.TaskContinuationOptions.None,
                                                                               TaskScheduler.FromCurrentSynchronizationContext()); //NOSONAR
            }
        }

        /// <summary>
        /// Get the full path to the downloaded update EXE file
        /// </summary>
        /// <returns></returns>
        private string GetFileFullPath()
        {
            string result = null;

            var localPath = this.updateProvider.GetLocalPath();

            if (!string.IsNullOrEmpty(localPath) &&
                !string.IsNullOrEmpty(this.updateInfo.FileName))
            {
                var combinedPath = Path.Combine(localPath, this.updateInfo.FileName);
                if (IsInsideFolder(localPath, combinedPath))
                {
                    result = combinedPath;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether the given path lies within the given folder
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var baseFolder = Path.GetFullPath(folder);
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }

            var fullPath = Path.GetFullPath(path);
            // Both sides go through GetFullPath first, so relative parts are resolved before the
            // prefix test; the test ignores case, as Windows file names do.
            return fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }

        private void OnAutoCheckTimerTick(object sender, EventArgs eventArgs)
        {
            // Stopped first so no further tick fires while the check runs; restarting is left to
            // the check's continuation.
            this.AutoCheckTimer.Stop();
            this.DoCheckForUpdateAsync(UpdateCheckTriggerType.Automatic);
        }

        private void OnGetUpdateCompleted(object sender, AsyncCompletedEventArgs asyncCompletedEventArgs)
        {
            // Cancelled is tested before Error, so arguments with both set count as a cancel.
            if (asyncCompletedEventArgs.Error != null || asyncCompletedEventArgs.Cancelled)
            {
                if (asyncCompletedEventArgs.Cancelled)
                {
                    MoveToNextState(SoftwareUpdateStateTransitionReason.Cancel);
                }
                else
                {
                    MoveToNextState(SoftwareUpdateStateTransitionReason.Error);
                }
            }
            else
            {
                MoveToNextState(SoftwareUpdateStateTransitionReason.GetCompleted);
            }

            // Copied to a local before the null check, so a handler removed on another thread
            // between the check and the call cannot cause a null invocation; the provider's sender
            // and arguments pass through unchanged.
            var getUpdateCompleted = this.GetUpdateCompleted;
            if (getUpdateCompleted != null)
            {
                getUpdateCompleted.Invoke(sender, asyncCompletedEventArgs);
            }
        }

        private void OnGetUpdateProgressChanged(object sender, ProgressChangedEventArgs args)
        {
            // Progress changes no state; the provider's sender and arguments are re-raised as they
            // are.
            var getUpdateProgressChanged = this.GetUpdateProgressChanged;
            if (getUpdateProgressChanged != null)
            {
                getUpdateProgressChanged.Invoke(sender, args);
            }
        }

        #endregion
    }
}

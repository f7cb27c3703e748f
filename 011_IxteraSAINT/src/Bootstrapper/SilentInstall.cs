/*
 * Runs the bundle without its own UI by chaining the engine's phases through event handlers:
 * Install starts Detect, DetectCompleted either rejects the related bundle or starts Plan,
 * PlanCompleted starts Apply, and ApplyCompleted records the result. The calling thread blocks on
 * a reset event that only ApplyCompleted or the rejection branch of DetectCompleted sets. Cache
 * and execute progress handlers share their latest percentages under one lock. Progress and errors
 * are passed to a parent process only when the display mode is Embedded.
 */
using System.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper
{
    internal class SilentInstall
    {
        private readonly WixBootstrapper bootstrapperApplication;
        private int cacheProgress;
        private int executeProgress;
        private int phaseCount;
        private int status;
        private readonly object syncRoot = new object();
        private readonly ManualResetEvent waitForFinishedHandle = new ManualResetEvent(false);

        /// <summary>
        /// Handlers are attached here, so the instance must exist before Install runs or the
        /// engine's completion events would go unanswered and Install would block.
        /// </summary>
        public SilentInstall(WixBootstrapper bootstrapperApplication)
        {
            this.bootstrapperApplication = bootstrapperApplication;
            this.bootstrapperApplication.ApplyComplete += ApplyCompleted;
            this.bootstrapperApplication.DetectComplete += DetectCompleted;
            this.bootstrapperApplication.PlanComplete += PlanCompleted;
            this.bootstrapperApplication.ApplyPhaseCount += OnApplyPhaseCount;
            this.bootstrapperApplication.CacheAcquireProgress += OnCacheAcquireProgress;
            this.bootstrapperApplication.ExecuteProgress += OnExecuteProgress;
            this.bootstrapperApplication.Error += OnError;
        }

        public ApplyRestart ApplyRestart { get; private set; }

        public int Install()
        {
            bootstrapperApplication.Engine.Detect();
            // Blocks until a completion handler sets the handle; status is only read after that,
            // so it holds the final value.
            waitForFinishedHandle.WaitOne();
            return status;
        }

        private void ApplyCompleted(object sender, ApplyCompleteEventArgs e)
        {
            status = e.Status;
            ApplyRestart = e.Restart;
            waitForFinishedHandle.Set();
        }

        private void DetectCompleted(object sender, DetectCompleteEventArgs e)
        {
            // Rejects when a related bundle version is known, the action is not Uninstall, and
            // either the relation is Downgrade with AllowDowngrade false or the relation is None
            // with AllowSameVersionUpgrade false.
            if (bootstrapperApplication.RelatedBundleVersion != null &&
                bootstrapperApplication.Command.Action != LaunchAction.Uninstall &&
                (bootstrapperApplication.relatedBundleOperation ==
                  RelatedOperation.Downgrade &&
                 !bootstrapperApplication.AllowDowngrade ||
                 bootstrapperApplication.relatedBundleOperation ==
                 RelatedOperation.None &&
                 !bootstrapperApplication.AllowSameVersionUpgrade))
            {
                // Returns this fixed status and releases Install without planning or applying
                // anything.
                status = 1638;
                waitForFinishedHandle.Set();
                return;
            }

            bootstrapperApplication.Engine.Plan(bootstrapperApplication.Command.Action);
        }

        private void OnApplyPhaseCount(object sender, ApplyPhaseCountArgs e)
        {
            phaseCount = e.PhaseCount;
        }

        private void OnCacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            lock (syncRoot)
            {
                cacheProgress = e.OverallPercentage;
                // The decimal cast avoids integer division; Progress 50 of Total 200 gives 0.25
                // times 100, which is 25.
                var currentProgress = (int)((decimal)e.Progress / e.Total * 100);
                // Averages both phases' overall percentages over the phase count, so cache 100 and
                // execute 40 with two phases give 70.
                var overallProgress =
                    (cacheProgress + executeProgress) / phaseCount;
                if (bootstrapperApplication.Command.Display == Display.Embedded)
                {
                    // The parent's reply becomes the event result, which the engine then acts on.
                    e.Result = (Result)bootstrapperApplication.Engine.SendEmbeddedProgress(currentProgress, overallProgress);
                }
            }
        }

        private void OnError(object sender, ErrorEventArgs e)
        {
            lock (syncRoot)
            {
                if (bootstrapperApplication.Command.Display == Display.Embedded)
                {
                    e.Result = (Result)bootstrapperApplication.Engine.SendEmbeddedError(e.ErrorCode, e.ErrorMessage, e.UIHint);
                }
            }
        }

        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            lock (syncRoot)
            {
                executeProgress = e.OverallPercentage;
                var overallProgress = (cacheProgress + executeProgress) / phaseCount;
                if (bootstrapperApplication.Command.Display == Display.Embedded)
                {
                    e.Result = (Result)bootstrapperApplication.Engine.SendEmbeddedProgress(e.ProgressPercentage, overallProgress);
                }
            }
        }

        private void PlanCompleted(object sender, PlanCompleteEventArgs e)
        {
            // A zero window handle is passed because no window exists in this mode.
            bootstrapperApplication.Engine.Apply(System.IntPtr.Zero);
        }
    }
}

/*
 * Drives the software update service through a scripted provider and checks its states. A check
 * that locates an update moves it to ReadyToGet. A fetch moves it to Getting and then
 * ReadyToInstall, and a cancel takes it back to ReadyToGet. Failed checks and fetches fall back
 * without throwing. The provider raises its events at once, inside the call, so a test can assert
 * the state straight after each call. Check installs a plain synchronization context because the
 * service posts its check completion to the caller's context.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Ixtera.GARVEREN.Infrastructure.SoftwareUpdate;
using Ixtera.GARVEREN.Logging;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class SoftwareUpdateTests
    {
        /// <summary>
        /// Each test sets this provider's public fields: Locator decides what a check finds,
        /// GetError decides whether a fetch fails, and Pending holds a fetch open so that it can be
        /// cancelled.
        /// </summary>
        private sealed class TestUpdateProvider : IUpdateProvider
        {
            public Func<UpdateInfo> Locator;
            public Exception GetError;
            public bool Pending;

            public event AsyncCompletedEventHandler GetUpdateCompleted;

            public event ProgressChangedEventHandler GetUpdateProgressChanged;

            public UpdateInfo Locate()
            {
                return Locator();
            }

            public void GetUpdateAsync(UpdateInfo updateInfo)
            {
                // With Pending set, no completion is raised, so the service stays in Getting until
                // CancelGetUpdateAsync reports a cancelled completion.
                if (Pending)
                {
                    return;
                }

                GetUpdateProgressChanged?.Invoke(this, new ProgressChangedEventArgs(100, null));
                // Progress is reported first; a non-null GetError makes the completion carry that
                // error instead of success.
                GetUpdateCompleted?.Invoke(this, new AsyncCompletedEventArgs(GetError, false, null));
            }

            public void CancelGetUpdateAsync(UpdateInfo updateInfo)
            {
                GetUpdateCompleted?.Invoke(this, new AsyncCompletedEventArgs(null, true, null));
            }

            public string GetLocalPath()
            {
                return null;
            }
        }

        /// <summary>
        /// Runs a check and waits for its completion, which the service posts to the caller's context.
        /// </summary>
        private static UpdateCheckCompletedEventHandlerArgs Check(SoftwareUpdate update)
        {
            var previous = SynchronizationContext.Current;
            // A plain SynchronizationContext posts callbacks to the thread pool, so the completion
            // can run while this thread blocks on the wait below.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                UpdateCheckCompletedEventHandlerArgs completed = null;
                using (var done = new ManualResetEventSlim())
                {
                    UpdateCheckCompletedEventHandler handler = (sender, args) => { completed = args; done.Set(); };
                    update.UpdateCheckCompleted += handler;
                    update.CheckForUpdateAsync();
                    // The ten-second limit turns a completion that never arrives into a failed
                    // assertion instead of a hung test.
                    Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                    update.UpdateCheckCompleted -= handler;
                }

                return completed;
            }
            finally
            {
                // Putting the earlier context back keeps the replaced one from leaking into later
                // work on this thread.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void RemoteUpdateIsFoundFetchedAndReadyToInstall()
        {
            var info = new UpdateInfo("setup.exe", new Version(2, 0), UpdateLocation.Remote);
            var provider = new TestUpdateProvider { Locator = () => info };
            var update = new SoftwareUpdate(provider, new LoggerFacade());

            var completed = Check(update);
            Assert.Same(info, completed.UpdateInfo);
            Assert.Equal(UpdateCheckTriggerType.Manual, completed.UpdateCheckTriggerType);
            // ReadyToGet means a remote update is known but not yet fetched.
            Assert.Equal(SoftwareUpdateState.ReadyToGet, update.State);

            update.GetUpdateAsync();
            Assert.Equal(SoftwareUpdateState.ReadyToInstall, update.State);
        }

        [Fact]
        public void CancelledFetchCanBeStartedAgain()
        {
            var info = new UpdateInfo("setup.exe", new Version(2, 0), UpdateLocation.Remote);
            // Pending keeps the fetch from completing, so the Getting state can be seen before the
            // cancel.
            var provider = new TestUpdateProvider { Locator = () => info, Pending = true };
            var update = new SoftwareUpdate(provider, new LoggerFacade());
            Check(update);

            update.GetUpdateAsync();
            Assert.Equal(SoftwareUpdateState.Getting, update.State);
            update.CancelGetUpdateAsync();
            Assert.Equal(SoftwareUpdateState.ReadyToGet, update.State);
        }

        [Fact]
        public void FailingChecksAndFetchesFallBackAndInvalidStepsAreRefused()
        {
            var logger = new LoggerFacade();
            var provider = new TestUpdateProvider { Locator = () => throw new InvalidOperationException("offline") };
            var update = new SoftwareUpdate(provider, logger);

            // Nothing located yet: fetching is not a valid step.
            Assert.Throws<InvalidOperationException>(() => update.GetUpdateAsync());

            // The locator's exception arrives in the completion args and in the log instead of
            // escaping, and the state stays Default.
            var completed = Check(update);
            Assert.Equal("offline", completed.Error.Message);
            Assert.Equal(SoftwareUpdateState.Default, update.State);
            Assert.Contains(logger.Loggs, entry => entry.Contains("offline"));

            // A null location counts as no update: the check completes with no UpdateInfo and the
            // state stays Default.
            provider.Locator = () => null;
            Assert.Null(Check(update).UpdateInfo);
            Assert.Equal(SoftwareUpdateState.Default, update.State);

            provider.Locator = () => new UpdateInfo("setup.exe", new Version(2, 0), UpdateLocation.Remote);
            Check(update);
            // A fetch that completes with an error sends the state back to ReadyToGet, from where
            // it can be tried again.
            provider.GetError = new InvalidOperationException("broken download");
            update.GetUpdateAsync();
            Assert.Equal(SoftwareUpdateState.ReadyToGet, update.State);
        }
    }
}

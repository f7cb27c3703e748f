using System;
using System.Windows.Threading;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// Raises an action when the user has been inactive for a given time.
    /// </summary>
    public class IdleTracker
    {
        private readonly UserActivityMonitor userActivityMonitor;
        private readonly DispatcherTimer idleTimer;

        /// <summary>
        /// Action to be raised when idle
        /// </summary>
        public Action Idle;

        /// <summary>
        /// Initializes a new instance of the <see cref="IdleTracker"/> class.
        /// </summary>
        /// <param name="idleTime">The idle time.</param>
        public IdleTracker(TimeSpan idleTime)
        {
            userActivityMonitor = new UserActivityMonitor(idleTime);

            idleTimer = new DispatcherTimer();
            idleTimer.Tick += OnIdleTimerTick;
            idleTimer.Interval = userActivityMonitor.TimerInterval;

            InternalResume();
        }

        /// <summary>
        /// Pauses this instance.
        /// </summary>
        public void Pause()
        {
            idleTimer.Stop();
        }

        /// <summary>
        /// Resumes this instance.
        /// </summary>
        public void Resume()
        {
            InternalResume();
        }

        private void InternalResume()
        {
            userActivityMonitor.Resume();
            idleTimer.Start();
        }

        private void OnIdleTimerTick(object sender, EventArgs e)
        {
            idleTimer.Stop();

            if (userActivityMonitor.WasUserActive())
            {
                InternalResume();
            }
            else
            {
                if (Idle != null)
                {
                    Idle();
                    InternalResume();
                }
            }
        }
    }
}

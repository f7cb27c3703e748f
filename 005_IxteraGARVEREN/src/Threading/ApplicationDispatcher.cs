/*
 * Routes delegates onto the dispatcher of the running WPF Application and schedules one-shot
 * delayed callbacks; MEF exports it as the IDispatcher implementation. Each call looks the
 * dispatcher up again, so use outside a running application fails with InvalidOperationException
 * rather than a null reference.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Threading
{
    [Export(typeof(IDispatcher))]
    public class ApplicationDispatcher : IDispatcher
    {
        #region Private Fields

        /// <summary>
        /// Re-read on every access rather than cached.
        /// </summary>
        private Dispatcher UnderlyingDispatcher
        {
            get
            {
                if (Application.Current == null)
                {
                    throw new InvalidOperationException("You must call this method from within a running WPF application!");
                }

                if (Application.Current.Dispatcher == null)
                {
                    throw new InvalidOperationException("You must call this method from within a running WPF application with an active dispatcher!");
                }

                return Application.Current.Dispatcher;
            }
        }
        #endregion

        #region Public Methods

        public void BeginInvoke(DispatcherPriority dispatcherPriority, Action method)
        {
            // The parameterless action is wrapped in a one-argument delegate so both overloads
            // share the Delegate path; the wrapper ignores the null argument.
            this.BeginInvoke(dispatcherPriority, new Action<object>(o => method.Invoke()), null);
        }

        public void BeginInvoke(DispatcherPriority dispatcherPriority, Delegate method, object arg)
        {
            UnderlyingDispatcher.BeginInvoke(dispatcherPriority, method, arg);
        }

        public void Invoke(DispatcherPriority dispatcherPriority, Action method)
        {
            this.Invoke(dispatcherPriority, new Action<object>(o => method.Invoke()), null);
        }

        /// <summary>
        /// Blocks the caller until the delegate has run on the dispatcher thread, whereas
        /// BeginInvoke returns at once.
        /// </summary>
        public void Invoke(DispatcherPriority dispatcherPriority, Delegate method, object arg)
        {
            UnderlyingDispatcher.Invoke(dispatcherPriority, method, arg);
        }

        public void QueueDelayedWork(TimeSpan timeSpan, Action continueWith)
        {
            // The parameterless DispatcherTimer binds to the calling thread's dispatcher, not
            // UnderlyingDispatcher, so the callback runs on that thread.
            var timer = new DispatcherTimer { Interval = timeSpan };
            timer.Tick += (sender, args) =>
                                {
                                    // Stopping on the first tick makes this a one-shot delay.
                                    timer.Stop();
                                    continueWith.Invoke();
                                };
            timer.Start();
        } 

        #endregion
    }
}

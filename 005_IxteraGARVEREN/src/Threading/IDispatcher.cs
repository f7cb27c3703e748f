namespace Ixtera.GARVEREN.Threading
{
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// Dispatcher that enables code to be marshaled to the dispatcher thread.
    /// </summary>
    public interface IDispatcher
    {
        /// <summary>
        /// Executes the specified method in the dispatcher thread.
        /// </summary>
        void BeginInvoke(DispatcherPriority dispatcherPriority, Action method);

        /// <summary>
        /// Executes the specified method in the dispatcher thread.
        /// </summary>
        void BeginInvoke(DispatcherPriority dispatcherPriority, Delegate method, Object arg);

        /// <summary>
        /// Executes the specified method in the dispatcher thread.
        /// </summary>
        void Invoke(DispatcherPriority dispatcherPriority, Action method);

        /// <summary>
        /// Executes the specified method in the dispatcher thread.
        /// </summary>
        void Invoke(DispatcherPriority dispatcherPriority, Delegate method, Object arg);

        /// <summary>
        /// Queues a delayed execution.
        /// </summary>
        /// <param name="timeSpan">The duration to wait before execution.</param>
        /// <param name="continueWith">The method to execute.</param>
        void QueueDelayedWork(TimeSpan timeSpan, Action continueWith);
    }
}

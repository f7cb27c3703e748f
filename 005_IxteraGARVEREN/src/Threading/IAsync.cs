using System;
using System.Threading.Tasks;

namespace Ixtera.GARVEREN.Threading
{
    /// <summary>
    /// The IAsync interface provides processing an action in an background thread.
    /// </summary>
    public interface IAsync
    {
        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        Task Process(Action method, Action callback = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds. If the method finished before this minimum time the processing is paused until the minimum process time has past.</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process(Action method, int minimumProcessTimeInMilliseconds, IDisposable disposable = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="taskCreationOptions">The task creation options. TaskCreationOptions.LongRunning for instance when calling a long running service</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process(Action method, TaskCreationOptions taskCreationOptions, IDisposable disposable = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds. If the method finished before this minimum time the processing is paused until the minimum process time has past.</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process(Action method,
                           Action callback,
                           int minimumProcessTimeInMilliseconds,
                           IDisposable disposable = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="taskCreationOptions">The task creation options. TaskCreationOptions.LongRunning for instance when calling a long running service</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process(Action method,
                           Action callback,
                           TaskCreationOptions taskCreationOptions,
                           IDisposable disposable = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds. If the method finished before this minimum time the processing is paused until the minimum process time has past.</param>
        /// <param name="taskCreationOptions">The task creation options. TaskCreationOptions.LongRunning for instance when calling a long running service</param>
        /// <param name="exceptionCallback">The exception callback is called when an unhandled exception occured</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process(Action method,
                            Action callback,
                            int minimumProcessTimeInMilliseconds,
                            TaskCreationOptions taskCreationOptions,
                            Action<Exception> exceptionCallback,
                            IDisposable disposable);


        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds. If the method finished before this minimum time the processing is paused until the minimum process time has past.</param>
        /// <param name="exceptionCallback">The exception callback.</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process(Action method, Action callback, int minimumProcessTimeInMilliseconds, Action<Exception> exceptionCallback, IDisposable disposable = null);



        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds. If the method finished before this minimum time the processing is paused until the minimum process time has past.</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process<T>(Func<T> method, Action<T> callback, int minimumProcessTimeInMilliseconds = 0, IDisposable disposable = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="taskCreationOptions">The task creation options. TaskCreationOptions.LongRunning for instance when calling a long running service</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process<T>(Func<T> method, Action<T> callback,
                           TaskCreationOptions taskCreationOptions,
                           IDisposable disposable = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds. If the method finished before this minimum time the processing is paused until the minimum process time has past.</param>
        /// <param name="taskCreationOptions">The task creation options. TaskCreationOptions.LongRunning for instance when calling a long running service</param>
        /// <param name="exceptionCallback">The exception callback is called when an unhandled exception occured.</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process<T>(Func<T> method, Action<T> callback,
                            int minimumProcessTimeInMilliseconds,
                            TaskCreationOptions taskCreationOptions,
                            Action<Exception> exceptionCallback,
                            IDisposable disposable = null);

        /// <summary>
        /// Processes the specified method asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="method">The method.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds. If the method finished before this minimum time the processing is paused until the minimum process time has past.</param>
        /// <param name="exceptionCallback">If there is an exception in the method this will be called.</param>
        /// <param name="disposable">If present will be disposed when processing method has been finished</param>
        Task Process<T>(Func<T> method, Action<T> callback,
                            int minimumProcessTimeInMilliseconds,
                            Action<Exception> exceptionCallback, IDisposable disposable = null);
    }
}

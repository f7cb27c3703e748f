/*
 * Contract for running a delegate on a new task and returning that Task, with overloads that
 * combine the same optional parts. These parts are a completion callback (for Func<T>, a callback
 * that receives the result), a minimum processing time in milliseconds, TaskCreationOptions, a
 * callback for exceptions, and a trailing IDisposable. Every overload except the first accepts the
 * IDisposable as an optional last argument. By the documentation, work that finishes early is held
 * to the minimum: with 50 ms of work and a minimum of 500, the task finishes after about 500 ms.
 */
namespace Ixtera.GARVEREN.Threading
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Overload choice follows C# rules. Process(work, null) binds to the callback overload,
    /// because int and TaskCreationOptions cannot be null. Process(work, 0) binds to the int
    /// overload, because an identity conversion beats the implicit conversion of literal zero to an
    /// enum. Process&lt;T&gt;(func, cb) uses the generic overload whose minimum time defaults to 0.
    /// Only overloads that take an Action&lt;Exception&gt; give a separate path for faults.
    /// </summary>
    public interface IAsync
    {
        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">A run to completion callback.</param>
        /// <returns>The created task.</returns>
        Task Process(Action method, Action callback = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <param name="method">The method to process.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum processing time.</param>
        /// <returns>The created task.</returns>
        Task Process(Action method, int minimumProcessTimeInMilliseconds, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <param name="method">The method to process.</param>
        /// <param name="taskCreationOptions">The task creation options.</param>
        /// <returns>The created task.</returns>
        Task Process(Action method, TaskCreationOptions taskCreationOptions, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">A run to completion callback.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum processing time.</param>
        /// <returns>The created task.</returns>
        Task Process(Action method, Action callback, int minimumProcessTimeInMilliseconds, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <param name="callback">A run to completion callback. It will always run on the calling thread.</param>
        /// <param name="taskCreationOptions">The task creation options.</param>
        /// <returns>The created task.</returns>
        Task Process(Action method, Action callback, TaskCreationOptions taskCreationOptions, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">A run to completion callback. It will always run on the calling thread.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum processing time.</param>
        /// <param name="taskCreationOptions">The task creation options.</param>
        /// <param name="exceptionCallback">A run to faulted callback. It will always run on the calling thread.</param>
        /// <returns>The created task.</returns>
        Task Process(Action method, Action callback, int minimumProcessTimeInMilliseconds, TaskCreationOptions taskCreationOptions, Action<Exception> exceptionCallback, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">A run to completion callback. It will always run on the calling thread.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum processing time.</param>
        /// <param name="exceptionCallback">A run to faulted callback. It will always run on the calling thread.></param>
        /// <returns>The created task.</returns>
        Task Process(Action method, Action callback, int minimumProcessTimeInMilliseconds, Action<Exception> exceptionCallback, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <typeparam name="T">The return type of the method.</typeparam>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">The method returns its response as a parameter.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum processing time.</param>
        /// <returns>The created task.</returns>
        Task Process<T>(Func<T> method, Action<T> callback, int minimumProcessTimeInMilliseconds = 0, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <typeparam name="T">The return type of the method.</typeparam>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">The method returns its response as a parameter.</param>
        /// <param name="taskCreationOptions">The task creation options.</param>
        /// <returns>The created task.</returns>
        Task Process<T>(Func<T> method, Action<T> callback, TaskCreationOptions taskCreationOptions, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task. Control is returned to the calling thread immediately.
        /// </summary>
        /// <typeparam name="T">The return type of the method.</typeparam>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">The method returns its response as a parameter.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum processing time.</param>
        /// <param name="taskCreationOptions">The task creation options.</param>
        /// <param name="exceptionCallback">A run to faulted callback. It will always run on the calling thread.</param>
        /// <returns>The created task.</returns>
        Task Process<T>(Func<T> method, Action<T> callback, int minimumProcessTimeInMilliseconds, TaskCreationOptions taskCreationOptions, Action<Exception> exceptionCallback, IDisposable disposable = null);

        /// <summary>
        /// Processes a given <paramref name="method"/> in a new task.
        /// </summary>
        /// <typeparam name="T">The return type of the method.</typeparam>
        /// <param name="method">The method to process.</param>
        /// <param name="callback">The method returns its response as a parameter.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum processing time.</param>
        /// <param name="exceptionCallback">A run to faulted callback. It will always run on the calling thread.</param>
        /// <returns>The created task.</returns>
        Task Process<T>(Func<T> method, Action<T> callback, int minimumProcessTimeInMilliseconds, Action<Exception> exceptionCallback, IDisposable disposable = null);
    }
}

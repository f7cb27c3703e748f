using System;

namespace Ixtera.GARVEREN.Threading
{
    /// <summary>
    /// Interface for performing and monitoring asynchronous work.
    /// </summary>
    public interface IBackgroundWorker
    {
        /// <summary>
        /// Manages a given work process.
        /// </summary>
        /// <param name="work">The method to run.</param>
        /// <param name="response">The method to call after the process run to completion.</param>
        void DoWork(Action work, Action< WorkerResult > response);

        /// <summary>
        /// Performs a given background work.
        /// </summary>
        /// <typeparam name="T">The type of the work expected result.</typeparam>
        /// <param name="work">The method to run.</param>
        /// <param name="response">The delegate to call after the process run to completion.</param>
        void DoWork<T>(Func<T> work, Action<WorkerResult<T>> response);
    }
}

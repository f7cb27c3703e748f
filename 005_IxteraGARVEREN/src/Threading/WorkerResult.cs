/*
 * The immutable outcome of background work: a value plus the exception that ended the work, which
 * is null on success. The non-generic WorkerResult fixes the value to null for work that returns
 * nothing.
 */
using System;

namespace Ixtera.GARVEREN.Threading
{
    public class WorkerResult<T>
    {
        #region Public Constructors

        public WorkerResult(T result, Exception exception = null)
        {
            Result = result;
            Exception = exception;
        }

        #endregion

        #region Public Properties

        public Exception Exception { get; }

        public T Result { get; }

        #endregion
    }

    public class WorkerResult : WorkerResult<object>
    {
        #region Public Constructors

        public WorkerResult(Exception exception = null) : base(null, exception)
        {
        }

        #endregion
    }
}

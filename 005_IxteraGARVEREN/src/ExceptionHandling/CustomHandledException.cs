/*
 * Thrown by the facade's built-in handlers with a readable report of the original exception.
 */
using System;

namespace Ixtera.GARVEREN.ExceptionHandling
{
    [Serializable]
    public class CustomHandledException : Exception
    {
        public CustomHandledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Carries the exception a user chose to send.
    /// </summary>
    public class SendExceptionEventArgs : EventArgs
    {
        public SendExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    /// <summary>
    /// Thrown when a property path names a property that does not exist.
    /// </summary>
    [Serializable]
    public class PropertyNotFoundException : Exception
    {
        public PropertyNotFoundException(string message)
            : base(message)
        {
        }
    }
}

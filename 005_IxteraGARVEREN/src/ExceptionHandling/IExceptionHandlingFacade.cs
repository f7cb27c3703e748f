/*
 * Declares the error service. Callers hook unhandled exceptions, register a bool-returning handler
 * per exception type, and attach a logger. HandleException processes an error, and the events
 * notify listeners.
 */
using System;
using Ixtera.GARVEREN.Logging;

namespace Ixtera.GARVEREN.ExceptionHandling
{
    public interface IExceptionHandlingFacade
    {
        void RegisterUnHandledExceptionEventHandler();
        void UnRegisterUnhandledExceptionEventHandler();
        event EventHandler<SendExceptionEventArgs> SendException;
        void RegisterCustomExceptionHandler<T>(Func<T, bool> handler) where T : Exception;
        void UnRegisterCustomExceptionHandler<T>() where T : Exception;
        void HandleException(Exception ex);
        event Action ExceptionHandled;
        void RegisterLogger(ILoggerFacade logger);
        void LogException(Exception ex);
    }
}

/*
 * GARVEREN's logger contract: a message under a category, with an optional exception and the type
 * that logs it. LoggerFacade implements it.
 */
using System;

namespace Ixtera.GARVEREN.Logging
{
    public interface ILoggerFacade
    {
        void Log(Category category, object message);

        void Log(Exception exception);

        void Log(Category category, object message, Exception exception);

        void Log(Type typeLoggerType, Category category, object message);

        void Log(Type typeLoggerType, Category category, object message, Exception exception);
    }
}

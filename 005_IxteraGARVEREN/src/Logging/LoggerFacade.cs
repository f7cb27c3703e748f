/*
 * Logs messages into an in-memory list and serves both the application's own logger interface and
 * Prism's logger contract. Every category overload funnels into LogInternal, which formats the
 * entry. Debug-category messages skip the list and go to the console instead. The exception-only
 * overload stores just the exception message and drops a null exception.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixtera.GARVEREN.Logging
{
    public class LoggerFacade : ILoggerFacade, Microsoft.Practices.Prism.Logging.ILoggerFacade
    {
        /// <summary>
        /// Grows without limit, because nothing here removes entries. List&lt;T&gt; is not
        /// thread-safe, so logging from several threads needs outside locking.
        /// </summary>
        public List<string> Loggs { get; } = new List<string>();

        public void Log(Category category, object message)
        {
            LogInternal(message, category);
        }

        public void Log(Exception exception)
        {
            if (exception != null)
            {
                Loggs.Add(exception.Message);
            }
        }

        public void Log(Category category, object message, Exception exception)
        {
            LogInternal(message, category, exception: exception);
        }

        public void Log(Type typeLoggerType, Category category, object message)
        {
            LogInternal(message, category, typeLoggerType);
        }

        public void Log(Type typeLoggerType, Category category, object message, Exception exception)
        {
            LogInternal(message, category, typeLoggerType, exception);
        }

        /// <summary>
        /// The bootstrapper's log entries (Prism's logger contract) go into the same list.
        /// </summary>
        void Microsoft.Practices.Prism.Logging.ILoggerFacade.Log(string message, Microsoft.Practices.Prism.Logging.Category category, Microsoft.Practices.Prism.Logging.Priority priority)
        {
            // Exception, Warn and Info map one-to-one. Debug and any other value fall through to
            // Debug and so only reach the console. Prism's priority is discarded.
            switch (category)
            {
                case Microsoft.Practices.Prism.Logging.Category.Exception:
                    LogInternal(message, Category.Exception);
                    break;
                case Microsoft.Practices.Prism.Logging.Category.Warn:
                    LogInternal(message, Category.Warn);
                    break;
                case Microsoft.Practices.Prism.Logging.Category.Info:
                    LogInternal(message, Category.Info);
                    break;
                default:
                    LogInternal(message, Category.Debug);
                    break;
            }
        }

        void LogInternal(object message, Category category, Type typeLoggerType = null, Exception exception = null)
        {
            // Debug entries are written as the raw message, with no type name or exception, and
            // are never stored.
            if (category == Category.Debug)
            {
                Console.WriteLine(message);
                return;
            }

            var sb = new StringBuilder();
            if (typeLoggerType != null)
            {
                // Example: type Foo, category Warn, message "x" and exception "boom" give "Foo:
                // message=x category=Warn priority=0 exception=boom".
                sb.Append(typeLoggerType.Name).Append(": ");
            }
            sb.Append("message=").Append(message).Append(" ");
            sb.Append("category=").Append(category).Append(" ");
            // Priority is always written as 0, because no overload passes one in.
            sb.Append("priority=").Append(0).Append(" ");
         
            if (exception != null)
            {
                sb.Append("exception=").Append(exception.Message);
            }

            Loggs.Add(sb.ToString());
        }
    }
}

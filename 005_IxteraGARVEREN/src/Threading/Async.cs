/*
 * Runs work on a Task and reports the outcome through the dispatcher. Every overload funnels into
 * one of two core Process methods, one for actions and one for functions that return a value. A
 * core method builds an unstarted task through CreateTask, attaches a continuation, then starts
 * the task and returns it. CreateTask copies the caller's UI culture onto the worker and can pad
 * the run to a minimum duration. The continuation runs on the calling thread's synchronization
 * context and hands control to the IDispatcher, which disposes the optional disposable and then
 * invokes the callback or routes the fault through HandleException.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Globalization;

namespace Ixtera.GARVEREN.Threading
{
    [Export(typeof(IAsync))]
    public class Async : IAsync
    {
        #region Private Members

        /// <summary>
        /// Supplied by MEF; all completion handling goes through it.
        /// </summary>
        private readonly IDispatcher dispatcher; 

        #endregion

        #region Constructors

        [ImportingConstructor]
        public Async(IDispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        #endregion

        #region Implementation of IAsync

        /// <summary>
        /// The short overloads pass 0 for no minimum time, TaskCreationOptions.None, and null for
        /// any callback or disposable they omit.
        /// </summary>
        public Task Process(Action method, Action callback = null)
        {
            return Process(method, callback, 0, TaskCreationOptions.None, null, null);
        }

        public Task Process(Action method,
                                  int minimumProcessTimeInMilliseconds,
                                  IDisposable disposable = null)
        {
            return Process(method, null, minimumProcessTimeInMilliseconds, TaskCreationOptions.None, null, disposable);
        }

        public Task Process(Action method,
                                  TaskCreationOptions taskCreationOptions,
                                  IDisposable disposable = null)
        {
            return Process(method, null, 0, taskCreationOptions, null, disposable);
        }

        public Task Process(Action method, Action callback,
                                  int minimumProcessTimeInMilliseconds,
                                  IDisposable disposable = null)
        {
            return Process(method, callback, minimumProcessTimeInMilliseconds, TaskCreationOptions.None, null, disposable);
        }

        public Task Process(Action method, Action callback,
                                   TaskCreationOptions taskCreationOptions,
                                   IDisposable disposable = null)
        {
            return Process(method, callback, 0, taskCreationOptions, null, disposable);
        }

        public Task Process(Action method, Action callback,
                                    int minimumProcessTimeInMilliseconds,
                                    TaskCreationOptions taskCreationOptions,
                                    Action<Exception> exceptionCallback,
                                    IDisposable disposable)
        {
            // Created unstarted; it only begins at task.Start below, after the continuation is
            // attached.
            Task task = CreateTask(method, minimumProcessTimeInMilliseconds, taskCreationOptions);

            // FromCurrentSynchronizationContext throws InvalidOperationException when the calling
            // thread has no synchronization context, so Process must be called from a thread that
            // has one, such as the WPF UI thread.
            task.ContinueWith(mainTask =>
                                  {
                                      dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(o =>
                                         {
                                             // The disposable is released before the outcome is
                                             // examined, on success and on failure alike.
                                             if (disposable != null)
                                             {
                                                 disposable.Dispose();
                                             }

                                             // mainTask.Exception is the AggregateException that
                                             // wraps whatever the work threw; null means it
                                             // completed normally.
                                             if (mainTask.Exception == null)
                                             {
                                                 if (callback != null)
                                                 {
                                                     callback.Invoke();
                                                 }
                                             }
                                             else
                                             {
                                                 // The returned task is the work task itself and
                                                 // reports the original fault; the exception that
                                                 // HandleException rethrows belongs to this
                                                 // continuation.
                                                 HandleException(mainTask.Exception, exceptionCallback);
                                             }
                                         }), null);
                                  }, TaskScheduler.FromCurrentSynchronizationContext());

            task.Start();

            return task;
        }

        public Task Process(Action method, Action callback,
                                    int minimumProcessTimeInMilliseconds,
                                    Action<Exception> exceptionCallback,
                                    IDisposable disposable = null)
        {
            return Process(method, callback, minimumProcessTimeInMilliseconds, TaskCreationOptions.None, exceptionCallback, disposable);
        }

        public Task Process<T>(Func<T> method, Action<T> callback,
                                      int minimumProcessTimeInMilliseconds = 0,
                                      IDisposable disposable = null)
        {
            return Process(method, callback, minimumProcessTimeInMilliseconds, TaskCreationOptions.None, null, disposable);
        }

        public Task Process<T>(Func<T> method, Action<T> callback,
                                      TaskCreationOptions taskCreationOptions,
                                      IDisposable disposable = null)
        {
            return Process(method, callback, 0, taskCreationOptions, null, disposable);
        }

        public Task Process<T>(Func<T> method, Action<T> callback,
                                    int minimumProcessTimeInMilliseconds,
                                    TaskCreationOptions taskCreationOptions,
                                    Action<Exception> exceptionCallback,
                                    IDisposable disposable)
        {
            // Both lambdas capture result: the worker writes it, and the continuation reads it
            // only after the task has finished. On failure it stays default(T) and is never handed
            // to the callback.
            T result = default(T);

            Task task = CreateTask(() => result = method(), minimumProcessTimeInMilliseconds, taskCreationOptions);

            task.ContinueWith(mainTask =>
                                  {
                                      dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(o =>
                                      {
                                          if (disposable != null)
                                          {
                                              disposable.Dispose();
                                          }

                                          if (mainTask.Exception == null)
                                          {
                                              if (callback != null)
                                              {
                                                  callback.Invoke(result);
                                              }
                                          }
                                          else
                                          {
                                              HandleException(mainTask.Exception, exceptionCallback);
                                          }
                                      }), null);
                                  }, TaskScheduler.FromCurrentSynchronizationContext());

            task.Start();

            return task;
        }

        public Task Process<T>(Func<T> method, Action<T> callback,
                                      int minimumProcessTimeInMilliseconds,
                                      Action<Exception> exceptionCallback,
                                      IDisposable disposable = null)
        {
            return Process(method, callback, minimumProcessTimeInMilliseconds, TaskCreationOptions.None, exceptionCallback, disposable);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Only CurrentUICulture is carried over; CurrentCulture on the worker stays whatever that
        /// thread already has. The value is read here, on the calling thread, because inside the
        /// task Thread.CurrentThread is the worker.
        /// </summary>
        private Task CreateTask(Action method, int minimumProcessTimeInMilliseconds, TaskCreationOptions taskCreationOptions)
        {
            // check the current UI culture. We need that for the thread we're going to start because we're using async
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;

            Task task = new Task(() =>
            {
                // we need to set the language before executing our method because the thread we're using is different from the main thread
                Thread.CurrentThread.CurrentUICulture = cultureInfo;

                // A zero or negative minimum skips the stopwatch and simply runs the method.
                if (minimumProcessTimeInMilliseconds > 0)
                {
                    InvokeUsingStopwatch(method, minimumProcessTimeInMilliseconds);
                }
                else
                {
                    method.Invoke();
                }
            }, taskCreationOptions);

            return task;
        }

        /// <summary>
        /// Always throws. When a callback is given it first receives the wrapping
        /// ProcessAsyncException, and the same instance is then thrown; a callback that throws on
        /// its own prevents the rethrow.
        /// </summary>
        private void HandleException(AggregateException exception, Action<Exception> exceptionCallback)
        {
            var newException = new ProcessAsyncException(
                "during async processing an exception occured. See the inner exception for more details", exception);

            if (exceptionCallback != null)
            {
                exceptionCallback.Invoke(newException);
            }

            throw newException;
        }

        /// <summary>
        /// Pads the total run up to the minimum. For example, with a minimum of 500 ms and a method
        /// taking 180 ms the worker sleeps 320 ms, while a method taking 600 ms leaves a negative
        /// remainder and no sleep. If the method throws, no sleep happens.
        /// </summary>
        private void InvokeUsingStopwatch(Action method, int minimumProcessTimeInMilliseconds)
        {
            var stopwatch = Stopwatch.StartNew();

            method.Invoke();

            stopwatch.Stop();

            int sleepTime = minimumProcessTimeInMilliseconds - Convert.ToInt32(stopwatch.ElapsedMilliseconds);

            if (sleepTime > 0)
            {
                Thread.Sleep(sleepTime);
            }
        }
        #endregion
    }
}

/*
 * Runs a delegate on a System.ComponentModel.BackgroundWorker and reports completion as a
 * WorkerResult; MEF exports it as IBackgroundWorker. A fresh worker is created per call, so calls
 * share no state. Failures are not thrown but delivered as the result's Exception.
 */
using System;
using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Threading
{
    [Export(typeof(IBackgroundWorker))]
    public class BackgroundWorker : IBackgroundWorker
    {
        #region Public Methods

        public void DoWork(Action work, Action<WorkerResult> response)
        {
            var backgroundWorker = CreateBackgroundWorker();

            backgroundWorker.DoWork += (sender, args) => work.Invoke();

            // RunWorkerCompleted is raised on the synchronization context captured by
            // RunWorkerAsync, such as the UI thread, so response runs there. With a null response
            // the outcome, including any error, is dropped.
            backgroundWorker.RunWorkerCompleted += (sender, args) =>
                                                       {
                                                           var result = new WorkerResult(args.Error);
                                                           if (response != null)
                                                           {
                                                               response.Invoke(result);
                                                           }
                                                       };

            backgroundWorker.RunWorkerAsync();
        }
        public void DoWork<T>(Func<T> work, Action<WorkerResult<T>> response)
        {
            T result = default(T);

            var backgroundWorker = CreateBackgroundWorker();

            // The closure carries the value out of DoWork; if work throws, result stays default(T)
            // and args.Error holds the exception.
            backgroundWorker.DoWork += (sender, args) => result = work.Invoke();

            backgroundWorker.RunWorkerCompleted += (sender, args) =>
                                                       {
                                                           var workerResult = new WorkerResult<T>(result, args.Error);

                                                           if (response != null)
                                                           {
                                                               response.Invoke(workerResult);
                                                           }
                                                       };

            backgroundWorker.RunWorkerAsync();
        } 

        #endregion

        #region Private methods
        private System.ComponentModel.BackgroundWorker CreateBackgroundWorker()
        {
            var backgroundWorker = new System.ComponentModel.BackgroundWorker();
            // Cancellation is switched off, and the worker never leaves this class, so the work
            // always runs to completion.
            backgroundWorker.WorkerSupportsCancellation = false;
            return backgroundWorker;
        }

        #endregion
    }
}

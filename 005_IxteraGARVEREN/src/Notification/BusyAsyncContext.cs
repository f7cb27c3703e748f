/*
 * Marks work as busy for the span of a using block. Construction creates a BusyIndicator, sets
 * IsBusy on the given object when it implements IBusyAware, and starts a minimum-duration timer.
 * Dispose waits out that timer, then disposes the indicator and clears IsBusy. For example, with
 * the default 500 ms, work that ends after 120 ms still keeps the busy state until about 500 ms
 * after construction.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Notification
{
    #region Using Directives

    #endregion

    /// <summary>
    ///     Provides a Busy indicator while under using context
    /// </summary>
    public class BusyAsyncContext : IDisposable
    {
        #region Fields
        /// <summary>
        /// Shared by all instances, so the assembly scan runs only on the first construction in an
        /// AppDomain.
        /// </summary>
        private static bool? isInUnitTestContext = null;
        private IBusyAware busyAware;

        private IDisposable busyIndicator;

        private readonly Task delay;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BusyAsyncContext" /> class.
        /// </summary>
        /// <param name="busyAware">The busy aware.</param>
        /// <param name="minimumProcessTimeInMilliseconds">The minimum process time in milliseconds.</param>
        public BusyAsyncContext(object busyAware = null, int minimumProcessTimeInMilliseconds = 500)
        {
            busyIndicator = new BusyIndicator(null);

            // Null or an object without IBusyAware is accepted; only the indicator is then shown.
            this.busyAware = busyAware as IBusyAware;

            // A zero or negative minimum, or a loaded test framework assembly, skips the timer,
            // and Dispose then returns without waiting.
            if (minimumProcessTimeInMilliseconds > 0 && !IsInUnitTestContext())
            {
                delay = Task.Delay(minimumProcessTimeInMilliseconds);
            }

            if (this.busyAware != null)
            {
                this.busyAware.IsBusy = true;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // busyIndicator is nulled below, so later Dispose or Close calls do nothing.
            if (busyIndicator != null)
            {
                if (delay != null)
                {
                    // Blocks the calling thread for the rest of the minimum time; with 500 ms and
                    // 120 ms of work, that is about 380 ms.
                    delay.Wait();
                }

                busyIndicator.Dispose();
                busyIndicator = null;

                if (busyAware != null)
                {
                    busyAware.IsBusy = false;
                    busyAware = null;
                }
            }
        }
        #endregion

        #region Methods

        private bool IsInUnitTestContext()
        {

             if (!isInUnitTestContext.HasValue)
             {
                 // ReSharper disable once PossibleNullReferenceException
                 isInUnitTestContext = AppDomain.CurrentDomain.GetAssemblies().Any(a => a.FullName.StartsWith("Microsoft.VisualStudio.QualityTools.UnitTestFramework"));
             }
             return isInUnitTestContext.Value;
        }

        #endregion
    }
}

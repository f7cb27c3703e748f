/*
 * Shows the wait cursor while it lives (using block) and marks the given IBusyAware as busy.
 */
using System.Windows.Input;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Notification
{
    public class BusyIndicator : DisposableCursor
    {
        private IBusyAware busyAware;

        public BusyIndicator()
            : this(null)
        {
        }

        /// <summary>
        /// IsBusy is set on construction, so it stays true for the whole using block. With a null
        /// busyAware, only the cursor changes.
        /// </summary>
        public BusyIndicator(IBusyAware busyAware)
        {
            this.busyAware = busyAware;
            if (busyAware != null)
            {
                busyAware.IsBusy = true;
            }
        }

        /// <summary>
        /// Clearing the field means a second Dispose leaves IsBusy alone, while the base Dispose
        /// still runs each time.
        /// </summary>
        public override void Dispose()
        {
            if (this.busyAware != null)
            {
                this.busyAware.IsBusy = false;
                this.busyAware = null;
            }

            base.Dispose();
        }

        protected override Cursor GetCursor()
        {
            return Cursors.Wait;
        }
    }
}

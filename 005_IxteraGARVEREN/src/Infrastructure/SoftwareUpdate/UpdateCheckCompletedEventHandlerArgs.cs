using System;

namespace Ixtera.GARVEREN.Infrastructure.SoftwareUpdate
{
    /// <summary>
    /// Event handler argument for the software check
    /// </summary>
    public class UpdateCheckCompletedEventHandlerArgs : EventArgs
    {

        public UpdateCheckCompletedEventHandlerArgs(UpdateInfo updateInfo,
            UpdateCheckTriggerType updateCheckTriggerType, Exception error = null)
        {
            this.UpdateInfo = updateInfo;
            this.UpdateCheckTriggerType = updateCheckTriggerType;
            this.Error = error;
        }
        #region Properties

        public Exception Error { get; }

        /// <summary>
        /// Gets the source check update trigger type.
        /// </summary>
        public UpdateCheckTriggerType UpdateCheckTriggerType { get; }

        /// <summary>
        /// Gets the update information.
        /// </summary>
        public UpdateInfo UpdateInfo { get; }

        #endregion
    }
}

namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;

    using Ixtera.GARVEREN.Notification;

    /// <summary>
    /// The splash screen, shown on application start.
    /// </summary>
    public partial class SplashScreen
    {
#region IProgressNotification members

        /// <summary>
        /// Notifies that the progress text has changed.
        /// </summary>
        /// <param name="text">The progress text.</param>
        public void ProgressChanged(string text)
        {
        }

#endregion
    }
}

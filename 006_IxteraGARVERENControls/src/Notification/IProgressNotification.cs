namespace Ixtera.GARVEREN.Notification
{
    using System;

    /// <summary>
    /// Shows the start-up progress (the splash screen, or the application that forwards to it).
    /// </summary>
    public interface IProgressNotification
    {
        event Action LoadingCompleted;

        void ProgressChanged(ProgressNotificationArgs args);

        void ProgressChanged(string text);
    }
}

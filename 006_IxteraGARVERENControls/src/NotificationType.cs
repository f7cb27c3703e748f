namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The kind of message a <see cref="NotificationPopup"/> shows.
    /// </summary>
    public enum NotificationType
    {
        Information
    }
}

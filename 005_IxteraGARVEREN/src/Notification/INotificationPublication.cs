/*
 * Exposes a publication's token, its TMessage message and its priority, all read-only.
 */
namespace Ixtera.GARVEREN.Notification
{
    public interface INotificationPublication<TMessage>
    {
        PublicationToken PublicationToken { get; }

        TMessage Message { get; }

        PublishPriority Priority { get; }
    }
  
}

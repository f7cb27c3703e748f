/*
 * Wraps a message with its priority and a publication token, all fixed when the object is
 * constructed.
 */
using Ixtera.GARVEREN.Notification;

namespace Ixtera.GARVEREN.Notification
{
    public class NotificationPublication<TMessage> : INotificationPublication<TMessage>
    {
        private PublicationToken publicationToken;

        public NotificationPublication(TMessage message, PublishPriority priority, PublicationToken token = null)
        {
            this.Message = message;
            this.Priority = priority;

            // A null or omitted token is replaced by a new PublicationToken, so the
            // PublicationToken property never returns null.
            if (token == null)
            {
                this.publicationToken = new PublicationToken();
            }
            else
            {
                this.publicationToken = token;
            }
        }

        public PublicationToken PublicationToken
        {
            get
            {
                return this.publicationToken;
            }
        }

        /// <summary>
        /// The setters are private and only called in the constructor, so values never change after
        /// creation.
        /// </summary>
        public TMessage Message { get; private set; }
   

        public PublishPriority Priority { get; private set; }

    }
}

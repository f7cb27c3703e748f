/*
 * Keeps the publications that are running: Publish adds one under a token, EndPublish removes the
 * publications of that token. Derived notifications show them (status bar, busy overlay, ...).
 */
using System.Collections.Generic;
using System.Linq;

namespace Ixtera.GARVEREN.Notification
{
    public abstract class NotificationBase<TMessage>
    {
        private readonly List<INotificationPublication<TMessage>> publications = new List<INotificationPublication<TMessage>>();

        public PublicationToken Publish(TMessage message, PublishPriority priority, PublicationToken token = null)
        {
            var publication = new NotificationPublication<TMessage>(message, priority, token);
            lock (this.publications)
            {
                this.publications.Add(publication);
            }

            this.OnPublished(publication);
            return publication.PublicationToken;
        }

        public void EndPublish(PublicationToken token, TMessage message)
        {
            lock (this.publications)
            {
                this.publications.RemoveAll(p => p.PublicationToken == token);
            }

            this.OnPublicationEnded(token, message);
        }

        protected virtual void OnPublished(INotificationPublication<TMessage> publication)
        {
        }

        protected virtual void OnPublicationEnded(PublicationToken token, TMessage message)
        {
        }
    }
}

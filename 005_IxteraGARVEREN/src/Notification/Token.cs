/*
 * Base of the publication and subscription tokens: each instance is a distinct key with its own id.
 */
using System;

namespace Ixtera.GARVEREN.Notification
{
    public abstract class Token<T> where T : Token<T>
    {
        public Guid Id { get; } = Guid.NewGuid();

        public override string ToString()
        {
            return typeof(T).Name + " " + Id;
        }
    }
}

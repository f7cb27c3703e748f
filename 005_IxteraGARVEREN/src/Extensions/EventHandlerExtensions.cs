/*
 * Invokes an event delegate with the given sender and arguments only when it is not null. Both
 * generic and non-generic EventHandler are covered.
 */
using System;

namespace Ixtera.GARVEREN.Extensions
{
    public static class EventHandlerExtensions
    {
        public static void Raise<T>(this EventHandler<T> handler, object sender, T e)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public static void Raise(this EventHandler handler, object sender, EventArgs e)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}

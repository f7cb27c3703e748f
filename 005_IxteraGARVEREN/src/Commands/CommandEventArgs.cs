/*
 * What an event pipe hands to its command: the sender and the args of the event, and the pipe's
 * CommandParameter.
 */
using System;

namespace Ixtera.GARVEREN.Commands
{
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(object sender, EventArgs eventArgs)
        {
            Sender = sender;
            EventArgs = eventArgs;
        }

        public object Sender { get; }

        public EventArgs EventArgs { get; }

        public object CommandParameter { get; set; }
    }
}

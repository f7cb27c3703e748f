/*
 * Carries the sender, the raised event's arguments and a parameter to a command that the event
 * engagers in this library execute.
 */
using System;

namespace Ixtera.GARVEREN.Behaviors
{
    /// <summary>
    /// Arguments passed to a command that is executed by an attached command behavior.
    /// </summary>
    public class CommandBehaviorArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandBehaviorArgs"/> class.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        public CommandBehaviorArgs(object sender, EventArgs e)
        {
            this.Sender = sender;
            this.EventArgs = e;
        }

        public object Sender { get; private set; }

        public EventArgs EventArgs { get; private set; }

        /// <summary>
        /// Unlike the other two properties, this one has a public setter because the engagers fill
        /// it from an attached parameter property through an object initializer after construction.
        /// </summary>
        public object CommandParameter { get; set; }
    }
}

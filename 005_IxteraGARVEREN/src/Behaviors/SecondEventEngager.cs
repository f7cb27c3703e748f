/*
 * Relays an event raised on an element to the command stored in SecondCommandBehavior's
 * SecondCommand attached property. SecondCommandBehavior asks it for a handler of the event's
 * delegate type. When the event fires, the handler wraps sender, arguments and
 * SecondCommandParameter in a CommandBehaviorArgs and executes the command.
 */
#region Using

using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

#endregion

namespace Ixtera.GARVEREN.Behaviors
{
    /// <summary>
    /// This class is used to send the event to the target command.
    /// </summary>
    internal sealed class SecondEventEngager
    {
        /// <summary>
        /// Gets or sets the object with attached command.
        /// </summary>
        /// <value>The object with attached command.</value>
        public DependencyObject ObjectWithAttachedCommand { get; set; }

        /// <summary>
        /// Gets the new event handler.
        /// </summary>
        /// <param name="eventInfo">The event info.</param>
        /// <returns></returns>
        public Delegate GetSecondNewEventHandler(EventInfo eventInfo)
        {
            Delegate eventHandler = null;
            if (eventInfo == null)
            {
                throw new ArgumentNullException("EventInfo is null");
            }

            if (eventInfo.EventHandlerType == null)
            {
                throw new ArgumentException("EventInfo.EventHandlerType is null");
            }

            // The private OnEventRaised is bound to this instance in the event's own delegate
            // type. An event whose handler type cannot bind to an (object, EventArgs) method makes
            // CreateDelegate throw ArgumentException.
            eventHandler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this,
                GetType().GetMethod("OnEventRaised", BindingFlags.Instance | BindingFlags.NonPublic));
            return eventHandler;
        }

        private void OnEventRaised(object sender, EventArgs args)
        {
            // The values are taken from the sender at the time the event fires, not from
            // ObjectWithAttachedCommand.
            var targetCommand = (ICommand) (sender as DependencyObject).GetValue(SecondCommandBehavior.SecondCommandProperty);
            var commandParameter =
                (sender as DependencyObject).GetValue(SecondCommandBehavior.SecondCommandParameterProperty);
            if (targetCommand != null)
            {
                var commandBehaviorArgs = new CommandBehaviorArgs(sender, args) {CommandParameter = commandParameter};
                // Execute is called without checking CanExecute, and the command receives the
                // wrapper rather than the bare parameter.
                targetCommand.Execute(commandBehaviorArgs);
            }
        }
    }
}

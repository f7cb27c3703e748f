/*
 * Turns any CLR event into a call to the command held in CommandBehavior's attached Command
 * property. GetNewEventHandler builds a delegate of the event's own handler type that points at
 * the private OnEventRaised. When the event fires, that method reads the command and parameter
 * from the sender and executes the command with a CommandBehaviorArgs wrapping sender, arguments
 * and parameter.
 */
#region Using

using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

#endregion

namespace Ixtera.GARVEREN.Behaviors
{
    #region EventEngager Class

    /// <summary>
    /// This class is used to send the event to the target command.
    /// </summary>
    internal sealed class EventEngager
    {
        #region ObjectWithAttachedCommand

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
        public Delegate GetNewEventHandler(EventInfo eventInfo)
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

            // OnEventRaised is found by name with non-public instance flags. CreateDelegate
            // succeeds only when the event's handler type can bind to an (object, EventArgs)
            // method, as RoutedEventHandler can through parameter variance, and throws
            // ArgumentException otherwise.
            eventHandler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this,
                GetType().GetMethod("OnEventRaised", BindingFlags.Instance | BindingFlags.NonPublic));
            return eventHandler;
        }

        #endregion

        #region EventMethod

        private void OnEventRaised(object sender, EventArgs args)
        {
            // Command and parameter are read from the sender at the moment the event fires, so
            // values changed after the handler was hooked are used.
            var targetCommand = (ICommand) (sender as DependencyObject).GetValue(CommandBehavior.CommandProperty);
            var commandParameter =
                (sender as DependencyObject).GetValue(CommandBehavior.CommandParameterProperty);
            if (targetCommand != null)
            {
                var commandBehaviorArgs = new CommandBehaviorArgs(sender, args) {CommandParameter = commandParameter};
                // The command receives the CommandBehaviorArgs wrapper, not the bare parameter,
                // and Execute is called without consulting CanExecute. A null command makes the
                // event do nothing.
                targetCommand.Execute(commandBehaviorArgs);
            }
        }

        #endregion
    }

    #endregion
}

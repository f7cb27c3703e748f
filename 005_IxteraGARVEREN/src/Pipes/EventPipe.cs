/*
 * Subscribes by reflection to a named public instance event of the associated object and turns
 * each raise into a Command.Execute call. When AssociatedObject is set, the base Pipe calls
 * OnAttached, which finds EventName on the object's runtime type and binds a delegate of that
 * event's handler type to OnEventRaised. The command receives a CommandEventArgs holding the
 * sender, the event args and the current CommandParameter. EventName must be set before
 * attachment, because a later change of EventName does not subscribe again.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.GARVEREN.Pipes
{
    /// <summary>
    /// </summary>
    public class EventPipe : Pipe
    {
        private object subscribedObject;

        private EventInfo subscribedEvent;

        private Delegate subscribedHandler;

        #region Public Properties

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(EventPipe), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(EventPipe), new PropertyMetadata(null));

        public static readonly DependencyProperty EventNameProperty = DependencyProperty.Register("EventName", typeof(string), typeof(EventPipe), new PropertyMetadata(null));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        #endregion

        #region Methods

        protected override Freezable CreateInstanceCore()
        {
            return new EventPipe();
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (subscribedEvent != null)
            {
                subscribedEvent.RemoveEventHandler(subscribedObject, subscribedHandler);
                subscribedEvent = null;
                subscribedObject = null;
                subscribedHandler = null;
            }
            TryAddEventHandler();
        }

        private Delegate GetNewEventHandler(EventInfo eventInfo)
        {
            Delegate eventHandlerDelegate = null;
            if (eventInfo == null)
            {
                throw new ArgumentNullException("eventInfo");
            }

            if (eventInfo.EventHandlerType == null)
            {
                throw new ArgumentException("EventInfo.EventHandlerType is null");
            }

            // Binds the private OnEventRaised to this instance; handler types whose arguments
            // derive from EventArgs bind through parameter contravariance, and any other handler
            // signature makes CreateDelegate throw ArgumentException.
            eventHandlerDelegate = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, GetType().GetMethod("OnEventRaised", BindingFlags.Instance | BindingFlags.NonPublic));

            return eventHandlerDelegate;
        }

        private void OnEventRaised(object sender, EventArgs args)
        {
            // With no command bound, the event is ignored.
            if (Command != null)
            {
                // CommandParameter is read when the event fires, so the command sees its current
                // bound value.
                CommandEventArgs commandParameter = new CommandEventArgs(sender, args);
                commandParameter.CommandParameter = CommandParameter;
                Command.Execute(commandParameter);
            }
        }

        private void TryAddEventHandler()
        {
            // Nothing is subscribed while EventName is empty or no object is attached yet.
            if (!string.IsNullOrEmpty(EventName) && AssociatedObject != null)
            {
                // The lookup uses the runtime type, so events declared on derived control types
                // are found; an unknown name subscribes nothing and raises no error.
                EventInfo eventInfo = AssociatedObject.GetType().GetEvent(EventName, BindingFlags.Public | BindingFlags.Instance);
                if (eventInfo != null)
                {
                    Delegate handler = GetNewEventHandler(eventInfo);
                    eventInfo.AddEventHandler(AssociatedObject, handler);
                    subscribedObject = AssociatedObject;
                    subscribedEvent = eventInfo;
                    subscribedHandler = handler;
                }
            }
        }

        #endregion
    }
}

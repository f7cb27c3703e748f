/*
 * Turns an event of an element into a command call through three attached properties: setting
 * RoutedEventName finds a public instance event of that name on the element by reflection and
 * subscribes an EventEngager to it. When the event fires, the engager executes the command in
 * Command with a CommandBehaviorArgs carrying CommandParameter. SecondCommandBehavior is the same
 * for a second pair.
 */
#region Using

using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

#endregion

namespace Ixtera.GARVEREN.Behaviors
{
    public static class CommandBehavior
    {
        #region Command Property

        /// <summary>
        /// Null by default; while it is unset, the hooked event fires without effect.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof (ICommand), typeof (CommandBehavior),
                new FrameworkPropertyMetadata(null));

        public static ICommand GetCommand(DependencyObject d)
        {
            return (ICommand) d.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject d, ICommand value)
        {
            d.SetValue(CommandProperty, value);
        }

        #endregion

        #region RoutedEventName Property Get Set

        /// <summary>
        /// The string.Empty default together with the change callback means the hook is made only
        /// when a name is actually assigned.
        /// </summary>
        public static readonly DependencyProperty RoutedEventNameProperty =
            DependencyProperty.RegisterAttached("RoutedEventName", typeof (string), typeof (CommandBehavior),
                new FrameworkPropertyMetadata(string.Empty, OnRoutedEventNameChanged));

        public static string GetRoutedEventName(DependencyObject d)
        {
            return (string) d.GetValue(RoutedEventNameProperty);
        }

        public static void SetRoutedEventName(DependencyObject d, string value)
        {
            d.SetValue(RoutedEventNameProperty, value);
        }

        private static void OnRoutedEventNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var eventName = (string) args.NewValue;
            if (String.IsNullOrEmpty(eventName))
                return;

            // Each change creates a new engager and adds a handler without removing the earlier
            // one. Setting "A" and then "B" leaves both events wired, and both execute the
            // command.
            var eventEngager = new EventEngager {ObjectWithAttachedCommand = d};

            // The event is looked up on the runtime type, public instance events only. A misspelt
            // or non-public name is silently ignored.
            var ei = d.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public);
            if (ei != null)
            {
                // The added delegate keeps the engager alive for as long as the element holds the
                // event subscription.
                ei.AddEventHandler(d, eventEngager.GetNewEventHandler(ei));
            }
        }

        #endregion

        #region CommandParameter Property

        #region CommandParameter Property

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof (object), typeof (CommandBehavior),
                new FrameworkPropertyMetadata(null));

        #endregion

        public static object GetCommandParameter(DependencyObject d)
        {
            return d.GetValue(CommandParameterProperty);
        }

        public static void SetCommandParameter(DependencyObject d, object value)
        {
            d.SetValue(CommandParameterProperty, value);
        }

        #endregion
    }
}

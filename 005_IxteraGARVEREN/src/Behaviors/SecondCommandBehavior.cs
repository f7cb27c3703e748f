/*
 * Gives an element a second event-to-command pair, separate from CommandBehavior, through three
 * attached properties. Setting SecondRoutedEventName finds a public instance event of that name on
 * the element by reflection and subscribes a SecondEventEngager to it. When the event fires, the
 * engager executes the command in SecondCommand with the value of SecondCommandParameter. Command
 * and parameter are read when the event fires, so they may be set before or after the event name.
 */
#region Using

using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

#endregion

namespace Ixtera.GARVEREN.Behaviors
{
    public static class SecondCommandBehavior
    {
        #region SecondCommand Property

        /// <summary>
        /// Null by default; while it is unset, the hooked event fires without effect.
        /// </summary>
        public static readonly DependencyProperty SecondCommandProperty =
            DependencyProperty.RegisterAttached("SecondCommand", typeof (ICommand), typeof (SecondCommandBehavior),
                new FrameworkPropertyMetadata(null));

        public static ICommand GetSecondCommand(DependencyObject d)
        {
            return (ICommand) d.GetValue(SecondCommandProperty);
        }

        public static void SetSecondCommand(DependencyObject d, ICommand value)
        {
            d.SetValue(SecondCommandProperty, value);
        }

        #endregion

        #region SecondRoutedEventName Property Get Set

        /// <summary>
        /// The string.Empty default together with the change callback means the hook is made only
        /// when a name is actually assigned.
        /// </summary>
        public static readonly DependencyProperty SecondRoutedEventNameProperty =
            DependencyProperty.RegisterAttached("SecondRoutedEventName", typeof (string), typeof (SecondCommandBehavior),
                new FrameworkPropertyMetadata(string.Empty, OnRoutedEventNameChanged));

        public static string GetSecondRoutedEventName(DependencyObject d)
        {
            return (string) d.GetValue(SecondRoutedEventNameProperty);
        }

        public static void SetSecondRoutedEventName(DependencyObject d, string value)
        {
            d.SetValue(SecondRoutedEventNameProperty, value);
        }

        private static void OnRoutedEventNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var eventName = (string) args.NewValue;
            if (String.IsNullOrEmpty(eventName))
                return;

            // Each change creates a new engager and adds a handler without removing the earlier
            // one. Setting "A" and then "B" leaves both events wired, and both execute the
            // command.
            var eventEngager = new SecondEventEngager {ObjectWithAttachedCommand = d};

            // The event is looked up on the runtime type, public instance events only. A misspelt
            // or non-public name is silently ignored.
            var ei = d.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public);
            if (ei != null)
            {
                // The added delegate keeps the engager alive for as long as the element holds the
                // event subscription.
                ei.AddEventHandler(d, eventEngager.GetSecondNewEventHandler(ei));
            }
        }

        #endregion

        #region SecondCommandParameter Property

        #region SecondCommandParameter Property

        public static readonly DependencyProperty SecondCommandParameterProperty =
            DependencyProperty.RegisterAttached("SecondCommandParameter", typeof (object), typeof (SecondCommandBehavior),
                new FrameworkPropertyMetadata(null));

        #endregion

        public static object GetSecondCommandParameter(DependencyObject d)
        {
            return d.GetValue(SecondCommandParameterProperty);
        }

        public static void SetSecondCommandParameter(DependencyObject d, object value)
        {
            d.SetValue(SecondCommandParameterProperty, value);
        }

        #endregion
    }
}

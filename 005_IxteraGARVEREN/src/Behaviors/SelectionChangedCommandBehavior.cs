/*
 * Obsolete Prism command behavior that executes a command with the selected item whenever a
 * Selector's selection changes. Setting the attached Command property on a Selector creates one
 * behavior instance per element, stores it in a private attached property and subscribes it to
 * SelectionChanged. Later sets only replace its command. On each change the behavior sets
 * CommandParameter to the selected item and calls ExecuteCommand.
 */
namespace Ixtera.GARVEREN.Behaviors
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Microsoft.Practices.Prism.Commands;

    [System.Obsolete("Removed in next minor GARVEREN Version (2.4)")]
    public class SelectionChangedCommandBehavior : CommandBehaviorBase<Selector>
    {
        public SelectionChangedCommandBehavior(Selector selectable)
               : base(selectable)
        {
            // The constructor subscribes, so two instances for one element would execute twice per
            // change; GetOrCreateBehavior keeps it to one instance.
            selectable.SelectionChanged += selectable_SelectionChanged;
        }

        private void selectable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Selector s = sender as Selector;
            if (s != null)
            {
                // SelectedItem is the first selected item, or null after the selection is cleared,
                // so the command can receive null.
                CommandParameter = s.SelectedItem;
                ExecuteCommand();
            }
        }
        #region SelectionChanged Propertys

        public static readonly DependencyProperty CommandProperty =
           DependencyProperty.RegisterAttached(
           "Command",
           typeof(System.Windows.Input.ICommand),
           typeof(SelectionChangedCommandBehavior), new PropertyMetadata(OnSetCommandCallback)
       );


        /// <summary>
        /// Holds the behavior instance on the element itself, which keeps the instance alive and
        /// lets later Command changes find it.
        /// </summary>
        private static readonly DependencyProperty SelectionChangedCommandBehaviorProperty =
             DependencyProperty.RegisterAttached("SelectionChangedCommandBehavior", typeof(SelectionChangedCommandBehavior), typeof(SelectionChangedCommandBehavior), null);


        /// <summary>
        /// Sets the command.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "")]
        public static void SetCommand(DependencyObject obj, System.Windows.Input.ICommand command)
        {
            // A null target throws before any value is stored.
            if (obj == null) throw new ArgumentNullException("obj");

            obj.SetValue(CommandProperty, command);
        }


        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "")]
        public static System.Windows.Input.ICommand GetCommand(DependencyObject obj)
        {
            if (obj == null) throw new ArgumentNullException("obj");

            return obj.GetValue(CommandProperty) as System.Windows.Input.ICommand;
        }

        private static void OnSetCommandCallback(
        DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            // Setting Command on an element that is not a Selector stores the value but creates no
            // behavior, so nothing ever executes.
            Selector selectable = dependencyObject as Selector;

            if (selectable != null)
            {
                SelectionChangedCommandBehavior behavior = GetOrCreateBehavior(selectable);

                // Example: setting command A and then command B reuses one behavior and one
                // handler, and only B runs afterwards. Setting null keeps the handler but leaves
                // no command to run.
                behavior.Command = e.NewValue as System.Windows.Input.ICommand;
            }
        }

        private static SelectionChangedCommandBehavior GetOrCreateBehavior(Selector element)
        {
            SelectionChangedCommandBehavior behavior =
                element.GetValue(SelectionChangedCommandBehaviorProperty) as SelectionChangedCommandBehavior;

            if (behavior == null)
            {
                behavior = new SelectionChangedCommandBehavior(element);
                element.SetValue(SelectionChangedCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
        #endregion
    }
}

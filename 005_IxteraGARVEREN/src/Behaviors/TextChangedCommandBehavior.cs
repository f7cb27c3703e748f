/*
 * Runs a command when Enter is released in a TextBox, passing the box's current text as the
 * parameter. Setting the attached Command property on a TextBox creates one behavior per box,
 * cached in a second private attached property; later sets only replace its Command. The behavior
 * keeps CommandParameter equal to the text on every change and sets it again just before
 * executing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;

namespace Ixtera.GARVEREN.Behaviors
{
    /// <summary>
    /// Handles TextChanged events of TextBox and PasswordBox and fires a predefined command on Enter
    /// </summary>
    public class TextChangedCommandBehavior : CommandBehaviorBase<TextBox>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command",
            typeof(ICommand),
            typeof(TextChangedCommandBehavior),
            new PropertyMetadata(OnSetCommandCallback));

        /// <summary>
        /// Both accessors throw ArgumentNullException on a null target.
        /// </summary>
        public static ICommand GetCommand(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            return obj.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(DependencyObject obj, ICommand command)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            obj.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Holds the behavior instance per element, so repeated Command sets reuse it instead of
        /// hooking the events again.
        /// </summary>
        static readonly DependencyProperty ClickCommandBehaviorProperty = DependencyProperty.RegisterAttached("ClickCommandBehavior",
            typeof(TextChangedCommandBehavior),
            typeof(TextChangedCommandBehavior), (PropertyMetadata)null);

        private static TextChangedCommandBehavior GetOrCreateBehavior(TextBox element)
        {
            TextChangedCommandBehavior behavior = element.GetValue(ClickCommandBehaviorProperty) as TextChangedCommandBehavior;
            if (behavior == null)
            {
                behavior = new TextChangedCommandBehavior(element);
                element.SetValue(ClickCommandBehaviorProperty, behavior);
            }

            return behavior;
        }

        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var element = dependencyObject as TextBox;
            // Only TextBox targets get a behavior; on other elements the value is stored but does
            // nothing.
            if (element != null)
            {
                TextChangedCommandBehavior behavior = GetOrCreateBehavior(element);
                // A null or non-command value is stored as a null Command on the existing or new
                // behavior.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Hooks both events at construction, so the behavior is live as soon as
        /// GetOrCreateBehavior creates it.
        /// </summary>
        public TextChangedCommandBehavior(TextBox element) : base(element)
        {
            element.KeyUp += this.OnKeyUp;
            element.TextChanged += this.OnTextChanged;
        }

        private void OnKeyUp(object source, KeyEventArgs arg)
        {
            // Reacts on key up, not key down, and only to Return; other keys leave the command
            // untouched.
            if (arg.Key == Key.Return)
            {
                // pass text to command parameters
                if (source is TextBox)
                {
                    this.CommandParameter = ((TextBox)source).Text;
                }
                else if (source is PasswordBox)
                {
                    this.CommandParameter = ((PasswordBox)source).Password;
                }
                // Runs the Command through the Prism base class, using the parameter just set.
                this.ExecuteCommand();
            }
        }

        /// <summary>
        /// Keeps the parameter in step with the text between Enter presses.
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // bind textbox changed text also to command parameters
            this.CommandParameter = ((TextBox)sender).Text;
        }
    }
}

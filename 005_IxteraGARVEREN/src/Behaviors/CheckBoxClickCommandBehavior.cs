/*
 * Obsolete Prism command behavior for a CheckBox that executes its command with true when the box
 * becomes checked and with false when it becomes unchecked.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace Ixtera.GARVEREN.Behaviors
{
    [System.Obsolete("Removed in next minor GARVEREN Version (2.4)")]
    public class CheckBoxClickCommandBehavior : CommandBehaviorBase<CheckBox>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxClickCommandBehavior"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public CheckBoxClickCommandBehavior(CheckBox element)
            : base(element)
        {
            // Only Checked and Unchecked are handled, so moving to the indeterminate state
            // executes nothing.
            var cb = element;
            cb.Checked += this.OnCheckBoxChecked;
            cb.Unchecked += this.OnUnCheckBoxChecked;
        }

        /// <summary>
        /// Called when [CheckBox checked].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="arg">The arg.</param>
        private void OnCheckBoxChecked(object source, RoutedEventArgs arg)
        {
            // The parameter is set before ExecuteCommand, which passes the current
            // CommandParameter to the command; any parameter assigned earlier is overwritten on
            // every click.
            this.CommandParameter = true;
            this.ExecuteCommand();
        }

        private void OnUnCheckBoxChecked(object source, RoutedEventArgs arg)
        {
            this.CommandParameter = false;
            this.ExecuteCommand();
        }
    }
}

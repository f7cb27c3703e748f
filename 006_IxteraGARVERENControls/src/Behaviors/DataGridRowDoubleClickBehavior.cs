/*
 * Runs a bound command when a DataGrid row is double-clicked. The handler walks up from the
 * element directly under the mouse to a DataGridRow, so double clicks on column headers or on
 * empty space below the rows do nothing. It then executes Command with CommandParameter if
 * CanExecute allows it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    public class DataGridRowDoubleClickBehavior : Behavior<DataGrid>
    {
        /// <summary>
        /// The parameter is passed unchanged to both CanExecute and Execute; the clicked row's item
        /// is not added to it.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(DataGridRowDoubleClickBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(DataGridRowDoubleClickBehavior), new PropertyMetadata(null));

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

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.MouseDoubleClick += OnDataGridMouseDoubleClick;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.MouseDoubleClick -= OnDataGridMouseDoubleClick;
        }

        private void OnDataGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // DirectlyOver is the element under the pointer, such as a TextBlock in a cell;
            // anything that is not a FrameworkElement ends the handling here.
            var frameworkElement = e.MouseDevice.DirectlyOver as FrameworkElement;
            if (frameworkElement != null)
            {
                var dataGridRow = frameworkElement.FindAncestor<DataGridRow>();
                if (dataGridRow != null)
                {
                    var dataGrid = sender as DataGrid;
                    if (dataGrid != null && this.Command != null && this.Command.CanExecute(this.CommandParameter))
                    {
                        this.Command.Execute(this.CommandParameter);
                    }
                }
            }
        }
    }
}

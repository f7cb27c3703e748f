/*
 * Moves keyboard focus from an element inside a DataGrid into the grid's rows. On Loaded it looks
 * up and caches the enclosing DataGrid; when the configured key (Down by default) is pressed on
 * the element, it focuses the first DataGridRow found below that grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    public class DataGridKeyboardFocusBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register("Key", typeof(Key), typeof(DataGridKeyboardFocusBehavior), new PropertyMetadata(Key.Down, null));
        private System.Windows.Controls.DataGrid dataGrid;

        public Key Key
        {
            get { return (Key)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.KeyDown += AssociatedObjectOnKeyDown;
            AssociatedObject.Loaded += AssociatedObjectOnLoaded;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
            AssociatedObject.KeyDown -= AssociatedObjectOnKeyDown;
            base.OnDetaching();
        }

        private void AssociatedObjectOnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Key presses before Loaded, or after no DataGrid ancestor was found, see a null
            // cached grid and are ignored.
            if (keyEventArgs.Key == this.Key && this.dataGrid != null)
            {
                var dataGridRow = this.dataGrid.FindFirstChildByType<DataGridRow>();
                if (dataGridRow != null)
                {
                    // Nothing happens when the search finds no row, for example in an empty grid.
                    Keyboard.Focus(dataGridRow);
                }
            }
        }

        private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            this.dataGrid = this.AssociatedObject.FindAncestor<System.Windows.Controls.DataGrid>();
        }
    }
}

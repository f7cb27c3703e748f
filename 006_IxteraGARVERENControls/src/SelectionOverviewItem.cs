using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Subclass of <see cref="ContentControl"/> representing one item
    /// inside the <see cref="SelectionOverview"/> control.
    /// </summary>
    public class SelectionOverviewItem : ContentControl
    {
        /// <summary>
        /// Dependency property for <see cref="IsSelected"/>.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty;

        /// <summary>
        /// Dependency property for <see cref="RemoveButtonToolTip"/>.
        /// </summary>
        public static readonly DependencyProperty RemoveButtonToolTipProperty =
            DependencyProperty.Register(nameof(RemoveButtonToolTip), typeof(object), typeof(SelectionOverviewItem), new PropertyMetadata(null));

        /// <summary>
        /// Indicates the <see cref="SelectionOverviewItem"/> has been selected.
        /// </summary>
        public static readonly RoutedEvent SelectedEvent;

        /// <summary>
        /// RoutedEvent which is raised when a item is removed from the list.
        /// </summary>
        public static readonly RoutedEvent RemoveItemClickEvent;

        static SelectionOverviewItem()
        {
            var typeofThis = typeof(SelectionOverviewItem);
            DefaultStyleKeyProperty.OverrideMetadata(typeofThis, new FrameworkPropertyMetadata(typeofThis));

            // Register routed events.
            SelectedEvent = Selector.SelectedEvent.AddOwner(typeofThis);

            // Add handler for ButtonBase.Click event.
            EventManager.RegisterClassHandler(
                typeofThis,
                ButtonBase.ClickEvent,
                new RoutedEventHandler(HandleButtonClick));

            IsSelectedProperty = Selector.IsSelectedProperty.AddOwner(typeofThis,
                new FrameworkPropertyMetadata(
                    false,  // Default value
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault |
                    FrameworkPropertyMetadataOptions.Journal));

            RemoveItemClickEvent = SelectionOverview.RemoveItemClickEvent.AddOwner(typeofThis);
        }

        /// <summary>
        /// Event which indicates 'selected' value is changed.
        /// </summary>
        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }

        /// <summary>
        /// Read local value of <see cref="IsSelectedProperty"/>.
        /// </summary>
        [System.ComponentModel.Bindable(true), System.ComponentModel.Category("Appearance")]
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// Gets or sets the ToolTip for the remove button.
        /// </summary>
        public object RemoveButtonToolTip
        {
            get => this.GetValue(RemoveButtonToolTipProperty);
            set => this.SetValue(RemoveButtonToolTipProperty, value);
        }

        private static void HandleButtonClick(object sender, RoutedEventArgs e)
        {
            (sender as SelectionOverviewItem)?.HandleButtonClick(e);
        }

        private void HandleButtonClick(RoutedEventArgs e)
        {
            // Check if the SelectionOverviewItem has a descendant button
            // with a command parameter "Remove".
            var button = e.OriginalSource as ButtonBase;
            var cmdParam = button?.CommandParameter as string;
            if (cmdParam == "Remove")
            {
                // We need to raise a separate routed event if the SelectionOverviewItem
                // it is removed.
                var eventArgs = new RoutedEventArgs(RemoveItemClickEvent);
                RaiseEvent(eventArgs);
                e.Handled = true;
            }
        }
    }
}

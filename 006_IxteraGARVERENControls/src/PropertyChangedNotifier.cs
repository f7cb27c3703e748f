/*
 * Binds a private Value property one way to a property of a source object, so the binding drives
 * OnValueChanged. Each change moves the PropertyChanged subscription from the old value to the new
 * one and raises ValueChanged. PropertyChanged of the current value is forwarded as
 * ValuePropertyChanged, and Dispose clears the binding.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Watches one dependency property of an object: ValueChanged when the value changes, and
    /// ValuePropertyChanged when a value that notifies changes one of its own properties.
    /// </summary>
    public sealed class PropertyChangedNotifier : DependencyObject, IDisposable
    {
        private static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(PropertyChangedNotifier), new PropertyMetadata(null, OnValueChanged));

        public PropertyChangedNotifier(DependencyObject propertySource, DependencyProperty property)
        {
            this.PropertySource = propertySource;
            // The binding sets Value at once, so a non-null start value already runs
            // OnValueChanged here, before any handler can be attached.
            BindingOperations.SetBinding(this, ValueProperty, new Binding { Path = new PropertyPath(property), Source = propertySource, Mode = BindingMode.OneWay });
        }

        public event EventHandler ValueChanged;

        public event PropertyChangedEventHandler ValuePropertyChanged;

        public DependencyObject PropertySource { get; }

        public void Dispose()
        {
            // Clearing resets Value to null, which unhooks the last value's PropertyChanged and
            // raises ValueChanged once more.
            BindingOperations.ClearBinding(this, ValueProperty);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var notifier = (PropertyChangedNotifier)d;
            if (e.OldValue is INotifyPropertyChanged oldValue)
            {
                oldValue.PropertyChanged -= notifier.OnValuePropertyChanged;
            }

            if (e.NewValue is INotifyPropertyChanged newValue)
            {
                newValue.PropertyChanged += notifier.OnValuePropertyChanged;
            }

            notifier.ValueChanged?.Invoke(notifier, EventArgs.Empty);
        }

        private void OnValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender passed on is the changed value, not this notifier.
            this.ValuePropertyChanged?.Invoke(sender, e);
        }
    }
}

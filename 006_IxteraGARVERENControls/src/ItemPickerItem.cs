/*
 * Wraps an arbitrary object so a grid can show it with a selection flag and a sort-order number.
 * Through ICustomTypeDescriptor the wrapper reports its own property list: one descriptor per
 * configured column, or per property of the wrapped type when no columns are given, each reading
 * and writing the wrapped object by reflection, plus an optional leading Order descriptor.
 * IsSelected and Order are dependency properties that Bind links two-way to member paths on the
 * wrapped object, using the configured converters. The path, converter and parameter settings must
 * be set before Bind; between Bind and UnBind their setters throw. Change notifications all pass
 * through RaisePropertyChanged, which SuppressPropertyChanged can silence for a scope.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Wrapper class that adds sorting order and selection support to any other object
    /// </summary>
    internal class ItemPickerItem : DependencyObject, ICustomTypeDescriptor, INotifyPropertyChanged
    {
        #region FIELDS

        /// <summary>
        /// Defaults to false; OnPropertyChanged turns every value change, including one pushed in
        /// by a binding, into a PropertyChanged event for "IsSelected".
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(ItemPickerItem),
                new PropertyMetadata(false, OnPropertyChanged));

        /// <summary>
        /// Defaults to 0; like IsSelected, each change is forwarded as a PropertyChanged event
        /// named "Order".
        /// </summary>
        public static readonly DependencyProperty OrderProperty = DependencyProperty.Register("Order", typeof(int),
            typeof(ItemPickerItem), new PropertyMetadata(0, OnPropertyChanged));

        /// <summary>
        /// One descriptor instance shared by every wrapper, so code that wants to drop the Order
        /// column can compare against the object GetOrderPropertyDescriptor returns.
        /// </summary>
        private static readonly System.ComponentModel.PropertyDescriptor orderDescriptor = new OrderPropertyDescriptor();
        /// <summary>
        /// Built once in the constructor; later changes to the column collection do not reach
        /// wrappers that already exist.
        /// </summary>
        private readonly PropertyDescriptorCollection descriptors;

        /// <summary>
        /// True from Bind until UnBind. While it is set, the private Bind does nothing and every
        /// configuration setter throws.
        /// </summary>
        private bool isBound;
        private IValueConverter isSelectedMemberConverter;
        private object isSelectedMemberConverterParameter;
        private string isSelectedMemberPath;

        private IValueConverter orderMemberConverter;
        private object orderMemberConverterParameter;
        private string orderMemberPath;
        /// <summary>
        /// Set only through SuppressPropertyChangedDisposable; while true, RaisePropertyChanged
        /// drops events.
        /// </summary>
        private bool suppressPropertyChanged;

        #endregion


        #region CONSTRUCTORS

        /// <summary>
        /// wrapped must not be null: both branches reach GetType on it, directly or through
        /// CreateDescriptor.
        /// </summary>
        public ItemPickerItem(ColumnDescriptorCollection descriptors, object wrapped, bool hasSortOrder, int order)
        {
            // Assigned first because both CreateDescriptor overloads read WrappedObject.GetType();
            // building the descriptors before this would fail.
            WrappedObject = wrapped;
            // Example: columns with MemberName "FirstName" and Header null produce one descriptor
            // displayed as "FirstName". With no columns, every property TypeDescriptor reports for
            // the wrapped type gets a reflection descriptor instead.
            if (descriptors != null && descriptors.Count > 0)
            {
                // use provided column descriptors if available
                this.descriptors = new PropertyDescriptorCollection(
                    descriptors.Select(CreateDescriptor).ToArray());
            }
            else
            {
                // otherwise gather descriptors from wrapped object
                this.descriptors = new PropertyDescriptorCollection(
                    TypeDescriptor.GetProperties(wrapped.GetType()).Cast<System.ComponentModel.PropertyDescriptor>()
                        .Select(CreateDescriptor).ToArray());
            }

            // Setting the initial order here raises the change callback, but no handler can be
            // subscribed yet, so no event reaches anyone.
            Order = order;
            if (hasSortOrder)
            {
                // Inserted at index 0 so the order column comes first. Example: columns Name and
                // Age with hasSortOrder true give Order, Name, Age.
                this.descriptors.Insert(0, GetOrderPropertyDescriptor());
            }
        }

        #endregion


        #region PROPERTIES

        /// <summary>
        ///     True, if this item is selected
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the value that will be supplied to the Converter as a parameter.
        /// </summary>
        public object IsSelectedMemberConverterParameter
        {
            get { return isSelectedMemberConverterParameter; }
            set
            {
                // CallerMemberName passes this property's name into the exception message, so the
                // message names the setting that was changed too late.
                ThrowIfBound();
                isSelectedMemberConverterParameter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Index of this item in a selection order
        /// </summary>
        public int Order
        {
            get { return (int)GetValue(OrderProperty); }
            set { SetValue(OrderProperty, value); }
        }

        #endregion


        #region EVENTS

        /// <summary>
        /// Raised for IsSelected and Order changes, for column writes made through the reflection
        /// descriptors, and for each configuration setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region METHODS

        /// <summary>
        /// Always returns the same shared instance, so reference comparisons against it work across
        /// all wrappers.
        /// </summary>
        public static System.ComponentModel.PropertyDescriptor GetOrderPropertyDescriptor()
        {
            return orderDescriptor;
        }

        /// <summary>
        /// The attribute filter is ignored; callers get the same collection as the parameterless
        /// overload.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return ((ICustomTypeDescriptor)this).GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return descriptors;
        }

        /// <summary>
        ///     Temporarily suppress RaisePropertyChanged. Useful when updating multiple properties
        /// </summary>
        public IDisposable SuppressPropertyChanged()
        {
            // Meant for a using block. The previous flag is restored on dispose, so nested scopes
            // keep events silent until the outermost scope ends.
            return new SuppressPropertyChangedDisposable(this);
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Suppressed events are dropped, not queued, and nothing is re-raised when the
            // suppression scope ends.
            if (suppressPropertyChanged)
            {
                return;
            }

            // Copying to a local keeps a handler that is removed on another thread from causing a
            // null invocation between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region internal PROPERTIES

        /// <summary>
        ///     Gets or sets the Converter to use.
        /// </summary>
        internal IValueConverter IsSelectedMemberConverter
        {
            get { return isSelectedMemberConverter; }
            set
            {
                ThrowIfBound();
                isSelectedMemberConverter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the path to the value on the object that is the
        ///     Binding source.
        /// </summary>
        internal string IsSelectedMemberPath
        {
            get { return isSelectedMemberPath; }
            set
            {
                ThrowIfBound();
                isSelectedMemberPath = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the Converter to use.
        /// </summary>
        internal IValueConverter OrderMemberConverter
        {
            get { return orderMemberConverter; }
            set
            {
                ThrowIfBound();
                orderMemberConverter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the value that will be supplied to the Converter as a parameter.
        /// </summary>
        internal object OrderMemberConverterParameter
        {
            get { return orderMemberConverterParameter; }
            set
            {
                ThrowIfBound();
                orderMemberConverterParameter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the path to the value on the object that is the
        ///     Binding source.
        /// </summary>
        internal string OrderMemberPath
        {
            get { return orderMemberPath; }
            set
            {
                ThrowIfBound();
                orderMemberPath = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Gets the wrapped object of this class
        /// </summary>
        internal object WrappedObject { get; }

        #endregion


        #region internal METHODS

        /// <summary>
        /// Binds IsSelected, then Order; either is skipped when its path is null or empty. isBound
        /// is set only afterwards, so a second Bind call without UnBind is a no-op.
        /// </summary>
        internal void Bind()
        {
            Bind(IsSelectedMemberPath, IsSelectedMemberConverter, isSelectedMemberConverterParameter,
                IsSelectedProperty);
            Bind(OrderMemberPath, OrderMemberConverter, OrderMemberConverterParameter, OrderProperty);
            isBound = true;
        }

        /// <summary>
        /// ClearBinding also removes the local value, so IsSelected and Order fall back to false
        /// and 0. Clearing also lets the configuration setters be used again.
        /// </summary>
        internal void UnBind()
        {
            BindingOperations.ClearBinding(this, IsSelectedProperty);
            BindingOperations.ClearBinding(this, OrderProperty);
            isBound = false;
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Shared change callback for both dependency properties; e.Property.Name supplies
        /// "IsSelected" or "Order" as the event name.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as ItemPickerItem;
            if (self != null)
            {
                self.RaisePropertyChanged(e.Property.Name);
            }
        }

        /// <summary>
        /// TwoWay means a value set on IsSelected or Order is written back to the wrapped member,
        /// through the converter's ConvertBack when one is given. Example: with path "Checked",
        /// IsSelected mirrors wrapped.Checked.
        /// </summary>
        private void Bind(string memberPath, IValueConverter converter, object converterParameter,
            DependencyProperty property)
        {
            if (!isBound && !string.IsNullOrEmpty(memberPath))
            {
                var binding = new Binding(memberPath)
                {
                    Source = WrappedObject,
                    Mode = BindingMode.TwoWay,
                    Converter = converter,
                    ConverterParameter = converterParameter
                };
                BindingOperations.SetBinding(this, property, binding);
            }
        }

        /// <summary>
        /// A null Header falls back to the member name, which then becomes the descriptor's Name.
        /// </summary>
        private System.ComponentModel.PropertyDescriptor CreateDescriptor(ColumnDescriptor arg)
        {
            return new PropertyDescriptor(arg.MemberName, arg.Header ?? arg.MemberName,
                WrappedObject.GetType());
        }

        /// <summary>
        /// Keeps the name and display name but swaps in the reflection descriptor below, so reads
        /// and writes receive the wrapper and are redirected to the wrapped object.
        /// </summary>
        private System.ComponentModel.PropertyDescriptor CreateDescriptor(System.ComponentModel.PropertyDescriptor descriptor)
        {
            return new PropertyDescriptor(descriptor.Name, descriptor.DisplayName ?? descriptor.Name,
                WrappedObject.GetType());
        }

        #endregion

        #region SUBCLASSES

        /// <summary>
        /// Its name comes from the localized resource, so the column label for Order follows the
        /// resource text. It works only on wrappers; any other component reads as 0 and ignores
        /// writes.
        /// </summary>
        private class OrderPropertyDescriptor : System.ComponentModel.PropertyDescriptor
        {
            public OrderPropertyDescriptor()
                : base(Resources.Resources.ItemPicker_Order, null)
            {
            }


            public override Type ComponentType
            {
                get { return typeof(ItemPickerItem); }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType
            {
                get { return typeof(int); }
            }


            public override bool CanResetValue(object component)
            {
                return true;
            }

            public override object GetValue(object component)
            {
                var item = component as ItemPickerItem;
                return item?.Order ?? 0;
            }

            public override void ResetValue(object component)
            {
                var item = component as ItemPickerItem;
                if (item != null)
                {
                    item.Order = 0;
                }
            }

            public override void SetValue(object component, object value)
            {
                var item = component as ItemPickerItem;
                if (item != null)
                {
                    // Writes to the wrapper's Order dependency property, which raises
                    // PropertyChanged through OnPropertyChanged; a value that is not a boxed int
                    // throws InvalidCastException.
                    item.Order = (int)value;
                }
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }

        /// <summary>
        /// Shadows the framework PropertyDescriptor name inside this class, which is why outer code
        /// spells out System.ComponentModel. The display name is passed to the base as the
        /// descriptor's Name. For example, header "First name" over member "FirstName" yields Name
        /// "First name".
        /// </summary>
        private class PropertyDescriptor : System.ComponentModel.PropertyDescriptor
        {
            private readonly PropertyInfo propertyInfo;

            public PropertyDescriptor(string memberName, string displayName, Type type)
                : base(displayName, null)
            {
                // Looks up a public property by member name on the wrapped object's runtime type;
                // the column header plays no part in this lookup.
                propertyInfo = type.GetProperty(memberName);
                ComponentType = type;
            }

            public override Type ComponentType { get; }

            public override bool IsReadOnly
            {
                // A property without a setter makes the column read-only.
                get { return !propertyInfo.CanWrite; }
            }

            public override Type PropertyType
            {
                get { return propertyInfo.PropertyType; }
            }

            public override bool CanResetValue(object component)
            {
                return true;
            }

            /// <summary>
            /// Receives the wrapper, because GetPropertyOwner returns it, and reads the value from
            /// the wrapped object. Any other component yields null.
            /// </summary>
            public override object GetValue(object component)
            {
                var item = component as ItemPickerItem;
                if (item != null)
                {
                    return propertyInfo.GetValue(item.WrappedObject);
                }

                return null;
            }

            public override void ResetValue(object component)
            {
                var item = component as ItemPickerItem;
                if (item != null)
                {
                    // Value types are reset to their default instance, for example 0 for an int,
                    // and reference types to null. Unlike SetValue, no PropertyChanged is raised
                    // here.
                    if (propertyInfo.PropertyType.IsValueType)
                    {
                        propertyInfo.SetValue(item.WrappedObject, Activator.CreateInstance(propertyInfo.PropertyType));
                    }
                    else
                    {
                        propertyInfo.SetValue(item.WrappedObject, null);
                    }
                }
            }

            public override void SetValue(object component, object value)
            {
                var item = component as ItemPickerItem;
                if (item != null)
                {
                    propertyInfo.SetValue(item.WrappedObject, value);
                    // The event carries Name, which is the display name passed in the constructor,
                    // not necessarily the underlying member name.
                    item.RaisePropertyChanged(Name);
                }
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }


        /// <summary>
        /// Example of nesting: an outer scope stores false and sets true; an inner scope stores
        /// true. Disposing the inner scope leaves the flag true until the outer scope is disposed.
        /// </summary>
        private class SuppressPropertyChangedDisposable : IDisposable
        {
            private readonly bool originalValue;
            private readonly ItemPickerItem parent;

            public SuppressPropertyChangedDisposable(ItemPickerItem parent)
            {
                this.parent = parent;
                originalValue = parent.suppressPropertyChanged;
                parent.suppressPropertyChanged = true;
            }

            public void Dispose()
            {
                parent.suppressPropertyChanged = originalValue;
            }
        }

        #endregion

        #region ICustomTypeDescriptor

        /// <summary>
        /// Apart from the property members, these implementations describe the wrapper type itself
        /// through TypeDescriptor rather than the wrapped object.
        /// </summary>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(GetType());
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(GetType());
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(GetType());
        }

        /// <summary>
        /// No type converter or editor is offered for the wrapper.
        /// </summary>
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return null;
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(GetType());
        }

        System.ComponentModel.PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(GetType());
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return null;
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(GetType());
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(GetType(), attributes);
        }

        /// <summary>
        /// The same collection as the public GetProperties, so callers through the interface and
        /// callers on the class get identical columns.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return descriptors;
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return ((ICustomTypeDescriptor)this).GetProperties();
        }

        /// <summary>
        /// Returning the wrapper means descriptors always receive an ItemPickerItem as component,
        /// which they unwrap to reach the wrapped object.
        /// </summary>
        object ICustomTypeDescriptor.GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd)
        {
            return this;
        }

        #endregion

        #region THROW

        /// <summary>
        /// CallerMemberName inserts the name of the calling setter into the exception text.
        /// </summary>
        private void ThrowIfBound([CallerMemberName] string name = null)
        {
            if (isBound)
            {
                throw new NotSupportedException(
                    string.Format("Cannot change '{0}' after this instance has been bound", name));
            }
        }

        #endregion
    }
}

/*
 * Raises PropertyChanged on any INotifyPropertyChanged instance from outside its class. It reads
 * the event's backing field through reflection and invokes each subscriber in turn. Names come
 * either as strings or from lambda expressions through GetPropertyName. Event argument objects are
 * cached per name in a static dictionary guarded by a lock, so repeated notices for one name reuse
 * one instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Linq.Expressions;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// Provides extension methods for raising property change notifications.
    /// </summary>
    public static class NotifyPropertyChangedExtensions
    {
        /// <summary>
        /// Shared by every caller and never cleared; it gains one entry per distinct property name
        /// ever raised.
        /// </summary>
        private static readonly Dictionary<string, PropertyChangedEventArgs> EventArgsCache =
            new Dictionary<string, PropertyChangedEventArgs>();

        private static readonly object Lock = new object();

        public static string GetPropertyName<T>(this INotifyPropertyChanged instance, Expression<Func<T>> property)
        {
            return property.GetPropertyName();
        }

        public static void RaisePropertyChanged<T>(this INotifyPropertyChanged instance,
            Expression<Func<T>> propertyExpression)
        {
            instance.RaisePropertyChanged(propertyExpression.GetPropertyName());
        }

        public static void RaisePropertyChanged(this INotifyPropertyChanged instance, string property)
        {
            var propertyChanged = instance.GetPropertyChangedEvent();

            if (propertyChanged == null)
            {
                return;
            }

            // Support both, WPF/WinForms instead of straight Delegate.DynamicInvoke()
            var eventArgs = GetEventArgs(property);

            // Each subscriber is called through reflection on its Method and Target. A handler
            // that throws surfaces as a TargetInvocationException and stops the remaining
            // handlers.
            foreach (var invocation in propertyChanged.GetInvocationList())
            {
                invocation.Method.Invoke(invocation.Target, new object[] {instance, eventArgs});
            }
        }

        private static PropertyChangedEventArgs GetEventArgs(string propertyName)
        {
            PropertyChangedEventArgs eventArgs;

            lock (Lock)
            {
                if (!EventArgsCache.TryGetValue(propertyName, out eventArgs))
                {
                    eventArgs = new PropertyChangedEventArgs(propertyName);
                    EventArgsCache.Add(propertyName, eventArgs);
                }
            }

            return eventArgs;
        }

        private static MulticastDelegate GetPropertyChangedEvent(this INotifyPropertyChanged instance)
        {
            var type = instance.GetType();

            // Find the backing field
            FieldInfo backingField = null;
            // Climbs from the runtime type through its base types, because GetField on a derived
            // type does not return a base class's private field. Only a non-public instance field
            // named exactly PropertyChanged matches. Passing beyond the root type without a match
            // throws.
            do
            {
                if (type == null)
                {
                    var message = string.Format(
                        "Could not find BackingField for instance of {0}. Consider raising the event manually, or change the event implementation.",
                        instance.GetType().FullName);

                    throw new InvalidOperationException(message);
                }

                backingField = type.GetField("PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic);

                type = type.BaseType;
            } while (backingField == null);

            // Null when nobody has subscribed, which RaisePropertyChanged treats as nothing to do.
            return backingField.GetValue(instance) as MulticastDelegate;
        }
    }
}

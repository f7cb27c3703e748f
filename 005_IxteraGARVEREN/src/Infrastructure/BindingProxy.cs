/*
 * A Freezable that holds one bindable DataContext dependency property, so it can be declared as a
 * resource and still take part in bindings; CreateInstanceCore supplies the fresh instance
 * Freezable needs when it copies.
 */
using System.Windows;

namespace Ixtera.GARVEREN.Infrastructure
{

    public class BindingProxy : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register("DataContext", typeof(object), typeof(BindingProxy), new UIPropertyMetadata());

        public object DataContext
        {
            get { return GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); }
        }
    }

}

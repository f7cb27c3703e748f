/*
 * Ties a view model's closing notification to its view's lifetime. When the element loads with a
 * DataContext implementing IClosingAware, that object joins the ClosingAwares list of the
 * ClosingAwareProcessor taken from the service container. When the element unloads, the object
 * gets OnClosing and leaves the list. Without a processor in the container nothing is registered,
 * but OnClosing still runs.
 */
using System.Windows;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Internals;
using Ixtera.GARVEREN.ServiceLocation;

namespace Ixtera.GARVEREN.Behaviors
{
    /// <summary>
    /// Calls corresponding closing method of viewmodel if it implements IClosingaware interface.  
    /// </summary>
    /// <example>
    /// <![CDATA[
    /// <Border>  
    ///      <i:Interaction.Behaviors>  
    ///          <garveren:ViewClosingBehavior />  
    ///      </i:Interaction.Behaviors>  
    /// </Border>
    /// ]]>
    /// </example>
    public class ViewClosingBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Loaded += this.Loaded;
            this.AssociatedObject.Unloaded += this.Unloaded;
            this.AssociatedObject.GotFocus += this.GotFocus;
            this.AssociatedObject.LostFocus += this.LostFocus;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.Loaded -= this.Loaded;
            this.AssociatedObject.Unloaded -= this.Unloaded;
            this.AssociatedObject.GotFocus -= this.GotFocus;
            this.AssociatedObject.LostFocus -= this.LostFocus;
        }

        private void GotFocus(object oo, RoutedEventArgs args)
        {
        }

        private void Loaded(object oo, RoutedEventArgs args)
        {
            // DataContext is read at each event, so if it changes between load and unload, the
            // current one is notified and removed.
            var vm = this.AssociatedObject.DataContext as IClosingAware;
            if (vm != null)
            {
                var processor = ServiceFactory.Container.GetExportedValueOrDefault<ClosingAwareProcessor>();
                // The Contains check keeps a view model listed once even if the view loads again.
                if (processor != null && !processor.ClosingAwares.Contains(vm))
                {
                    processor.ClosingAwares.Add(vm);
                }
            }
        }

        private void LostFocus(object oo, RoutedEventArgs args)
        {
        }

        private void Unloaded(object obj, RoutedEventArgs args)
        {
            var vm = this.AssociatedObject.DataContext as IClosingAware;
            if (vm != null)
            {
                // Called before the removal, whether or not the view model was ever registered.
                vm.OnClosing();

                var processor = ServiceFactory.Container.GetExportedValueOrDefault<ClosingAwareProcessor>();
                if (processor != null && processor.ClosingAwares.Contains(vm))
                {
                    processor.ClosingAwares.Remove(vm);
                }
            }
        }
    }
}

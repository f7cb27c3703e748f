/*
 * Restyles the first ScrollViewer found inside the element the behavior is attached to, once that
 * element has raised Loaded. The style comes from Style when it is set, otherwise from a resource
 * looked up by ResourceName from the element. If neither is given, or no ScrollViewer exists, the
 * element is left unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using Ixtera.GARVEREN.Extensions.Wpf;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Behaviors
{
    public class ChangeScrollViewerStyleBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            // The search waits for Loaded because a ScrollViewer that comes from a control
            // template may not be in the tree before then. The handler stays subscribed while
            // attached, so every later Loaded repeats the restyling.
            this.AssociatedObject.Loaded += this.AssociatedObject_Loaded;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
            base.OnDetaching();
        }

        public string ResourceName
        {
            get { return (string)GetValue(ResourceNameProperty); }
            set { SetValue(ResourceNameProperty, value); }
        }

        public static readonly DependencyProperty ResourceNameProperty =
            DependencyProperty.Register("ResourceName", typeof(string), typeof(ChangeScrollViewerStyleBehavior), new PropertyMetadata(default(string)));


        public Style Style
        {
            get { return (Style)GetValue(StyleProperty); }
            set { SetValue(StyleProperty, value); }
        }

        public static readonly DependencyProperty StyleProperty =
            DependencyProperty.Register("Style", typeof(Style), typeof(ChangeScrollViewerStyleBehavior), new PropertyMetadata(default(Style)));

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            var scrollViewer = AssociatedObject.FindFirstChildByType<ScrollViewer>();

            if (scrollViewer == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.ResourceName) && this.Style == null)
            {
                return;
            }

            // Style takes precedence over ResourceName. If the resource is missing or is not a
            // Style, the as-cast yields null and null is applied.
            var style = this.Style ?? AssociatedObject.TryFindResource(this.ResourceName) as Style;

            // SetCurrentValue changes the effective style without replacing any binding set on the
            // ScrollViewer's Style property.
            scrollViewer.SetCurrentValue(FrameworkElement.StyleProperty, style);
        }
    }
}

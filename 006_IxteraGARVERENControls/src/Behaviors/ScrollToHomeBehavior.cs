/*
 * Scrolls the associated ScrollViewer horizontally back to its left edge whenever it or any
 * element inside it receives focus, because GotFocus bubbles; the vertical offset stays unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
  public class ScrollToHomeBehavior : Behavior<ScrollViewer>
  {
    protected override void OnAttached()
    {
      AssociatedObject.GotFocus += AssociatedObjectOnGotFocus;
    }

    protected override void OnDetaching()
    {
      AssociatedObject.GotFocus -= AssociatedObjectOnGotFocus;
    }

    private void AssociatedObjectOnGotFocus(object sender, RoutedEventArgs routedEventArgs)
    {
      ((ScrollViewer)sender).ScrollToLeftEnd();
    }
  }
}

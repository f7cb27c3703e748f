/*
 * Mirrors a WPF element's visibility and height into the IHaveDetails object set in
 * DetailsContainer. The handlers are subscribed when the behavior attaches and removed before it
 * detaches, so the container is updated only while the behavior is attached.
 */
using System.Windows;
using System.Windows.Interactivity;
using Ixtera.SAINT.Bootstrapper.Extensibility;

namespace Ixtera.SAINT.Behaviors
{
  public class DetailsBehavior : Behavior<FrameworkElement>
  {
    /// <summary>
    /// Registered as an attached property, but this behavior reads and writes it through the
    /// instance wrapper below.
    /// </summary>
    public static readonly DependencyProperty DetailsContainerProperty = DependencyProperty.RegisterAttached("DetailsContainer", typeof(IHaveDetails), typeof(DetailsBehavior));

    public IHaveDetails DetailsContainer
    {
      get { return GetValue(DetailsContainerProperty) as IHaveDetails; }
      set { SetValue(DetailsContainerProperty, value); }
    }

    private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (DetailsContainer != null)
      {
        DetailsContainer.AreDetailsVisible = AssociatedObject.IsVisible;
      }
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Width-only resizes are ignored, so a change from 120 to 180 units tall sets DetailsHeight
      // to 180.
      if (DetailsContainer != null && e.HeightChanged)
      {
        DetailsContainer.DetailsHeight = e.NewSize.Height;
      }
    }

    protected override void OnAttached()
    {
      base.OnAttached();
      AssociatedObject.SizeChanged += OnSizeChanged;
      AssociatedObject.IsVisibleChanged += OnIsVisibleChanged;
    }

    protected override void OnDetaching()
    {
      AssociatedObject.SizeChanged -= OnSizeChanged;
      AssociatedObject.IsVisibleChanged -= OnIsVisibleChanged;
      base.OnDetaching();
    }
  }
}

using System.ComponentModel.Composition.Hosting;
using System.Windows;

namespace Ixtera.GARVEREN.Composition
{
    /// <summary>
    /// Attaches the application's composition container to its main window; the elements inside inherit it.
    /// </summary>
    public static class Composition
    {
        public static readonly DependencyProperty ContainerProperty = DependencyProperty.RegisterAttached(
            "Container", typeof(CompositionContainer), typeof(Composition), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetContainer(DependencyObject element, CompositionContainer container)
        {
            element.SetValue(ContainerProperty, container);
        }
    }
}

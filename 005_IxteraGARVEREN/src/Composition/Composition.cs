namespace Ixtera.GARVEREN.Composition
{
    using System.ComponentModel.Composition.Hosting;
    using System.Windows;

    /// <summary>
    /// Hands the MEF container down the element tree: the bootstrapper sets it on the shell window,
    /// and controls below it (application menu, main window, tree view) read it to compose their parts.
    /// </summary>
    public static class Composition
    {
        public static readonly DependencyProperty ContainerProperty = DependencyProperty.RegisterAttached(
            "Container", typeof(CompositionContainer), typeof(Composition),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static CompositionContainer GetContainer(DependencyObject element)
        {
            return (CompositionContainer)element.GetValue(ContainerProperty);
        }

        public static void SetContainer(DependencyObject element, CompositionContainer value)
        {
            element.SetValue(ContainerProperty, value);
        }
    }
}

namespace Ixtera.GARVEREN.Controls
{
    using System.Collections.ObjectModel;
    using System.Windows;

    /// <summary>
    /// The <see cref="PropertyChangedNotifier"/>s of a control, one per watched object.
    /// </summary>
    public class PropertyChangeNotifierCollection : KeyedCollection<DependencyObject, PropertyChangedNotifier>
    {
        protected override DependencyObject GetKeyForItem(PropertyChangedNotifier item)
        {
            return item.PropertySource;
        }
    }
}

/*
 * Callbacks a view receives around navigation: one asks whether it is the target for a context,
 * and the others tell it when it is navigated from and to.
 */
namespace Ixtera.GARVEREN.Regions
{
    /// <summary>
    /// Override this interface to provide methods that get invoked after a navigation request has been fulfilled.
    /// </summary>
    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);
    }
}

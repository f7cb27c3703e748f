/*
 * Contract for navigating a region. It extends INavigateAsync's RequestNavigate with a journal and
 * with Navigating, Navigated and NavigationFailed events.
 */
namespace Ixtera.GARVEREN.Regions
{
    using System;

    public interface IRegionNavigationService : INavigateAsync
    {
        event EventHandler<RegionNavigationEventArgs> Navigated;
        event EventHandler<RegionNavigationEventArgs> Navigating;
        event EventHandler<RegionNavigationFailedEventArgs> NavigationFailed;
        IRegionNavigationJournal Journal { get; }
        IRegion Region { get; set; }
    }
}

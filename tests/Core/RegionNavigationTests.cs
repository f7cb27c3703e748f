/*
 * Runs region navigation end to end. A MEF container exporting one navigation-aware view is
 * installed as the service locator, a region is added to a RegionManager, and RequestNavigate
 * finds the view by its full type name. The test counts OnNavigatedTo calls and watches the result
 * callback and the NavigationFailed event for success, an unknown view and an unknown region.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Ixtera.GARVEREN.Regions;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class RegionNavigationTests
    {
        [Export]
        public class CountingView : INavigationAware
        {
            public int NavigatedTo;

            public bool IsNavigationTarget(NavigationContext navigationContext) => true;

            public void OnNavigatedFrom(NavigationContext navigationContext) { }

            public void OnNavigatedTo(NavigationContext navigationContext) => NavigatedTo++;
        }

        [Fact]
        public void RequestNavigateShowsTheViewNamedFromTheContainer()
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(CountingView)));
            // Navigation resolves views through the global ServiceLocator, so the locator has to
            // point at this container before any request.
            ServiceLocator.SetLocatorProvider(() => new MefServiceLocatorAdapter(container));
            var regionManager = new RegionManager();
            var region = new Region("MainRegion", true);
            regionManager.Regions.Add(region);
            NavigationResult result = null;
            RegionNavigationFailedEventArgs failed = null;
            region.NavigationService.NavigationFailed += (sender, args) => failed = args;

            // The form modules use: region name and the view's full type name.
            regionManager.RequestNavigate("MainRegion", typeof(CountingView).FullName);
            // The relative Uri overload is used here so the result callback can be captured.
            regionManager.RequestNavigate("MainRegion", new Uri(typeof(CountingView).FullName, UriKind.Relative), r => result = r);

            var view = container.GetExportedValue<CountingView>();
            Assert.Same(view, Assert.Single(region.ActiveViews));
            Assert.Single(region.Views);
            // IsNavigationTarget returns true, so the second request reuses the existing view and
            // the region still holds one view; OnNavigatedTo runs once per request.
            Assert.Equal(2, view.NavigatedTo);
            Assert.True(result.Result);
            Assert.Null(failed);

            // An unknown view name fails: the callback reports false, NavigationFailed carries an
            // error, and the previously active view stays.
            regionManager.RequestNavigate("MainRegion", new Uri("NoSuchView", UriKind.Relative), r => result = r);
            Assert.False(result.Result);
            Assert.NotNull(failed.Error);
            Assert.Same(view, Assert.Single(region.ActiveViews));

            // An unknown region is reported through the callback's Error as a
            // ViewRegistrationException, not thrown.
            regionManager.RequestNavigate("NoSuchRegion", new Uri("NoSuchView", UriKind.Relative), r => result = r);
            Assert.IsType<ViewRegistrationException>(result.Error);
        }
    }
}

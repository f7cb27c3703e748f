using System;
using Ixtera.GARVEREN.Regions;
using System.Windows;
using Microsoft.Practices.ServiceLocation;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// The region manager extensions.
    /// </summary>
    public static class RegionManagerExtensions
    {
        /// <summary>
        /// The region manager extension method that adds a view with type-param TView
        /// to the region with the name given by region into the view.
        /// </summary>
        /// <typeparam name="TViewModel"> Type of viewmodel to instantiate.</typeparam>
        /// <typeparam name="TView"> Type of view to instantiate.</typeparam>
        /// <param name="regionManager"> The extended region manager.</param>
        /// <param name="region"> Target region to add view.</param>
        public static void AddToRegion<TViewModel, TView>(this IRegionManager regionManager, string region)
        {
            // Retrieve the view model from the CompositionContainer.
            var viewModel = ServiceLocator.Current.GetInstance<TViewModel>();

            // Retrieve the desired view from the CompositionContainer and cast it as an FrameworkElement.
            var view = ServiceLocator.Current.GetInstance<TView>() as FrameworkElement;

            AddToRegion(view, viewModel, regionManager, region);
        }

        /// <summary>
        /// The region manager extension method that binds the ViewModel to a UI controls.
        /// </summary>
        /// <param name="regionManager"> The extended region manager.</param>
        /// <param name="region"> Target region to add view.</param>
        /// <param name="viewModel">Viewmodel object instance</param>
        /// <typeparam name="TView">Type of view to instantiate</typeparam>
        public static void AddToRegionWithViewModel<TView>(this IRegionManager regionManager, string region, object viewModel)
        {
            // Retrieve the desired view from the CompositionContainer and cast it as an FrameworkElement.
            var view = ServiceLocator.Current.GetInstance<TView>() as FrameworkElement;

            AddToRegion(view, viewModel, regionManager, region);
        }

        #region private member

        /// <summary>
        /// Shared by both public overloads; a failed cast to FrameworkElement arrives here as a
        /// null view.
        /// </summary>
        private static void AddToRegion(FrameworkElement view, object viewModel, IRegionManager regionManager, string region)
        {
            // Check for potential errors.
            if (view == null)
            {
                // The single argument is taken as the parameter name, so these texts appear as the
                // parameter name of the exception.
                throw new ArgumentNullException("View was not found in the CompositionContainer.");
            }
            if (viewModel == null)
            {
                throw new ArgumentNullException("ViewModel was not found in the CompositionContainer.");
            }
            if (String.IsNullOrEmpty(region))
            {
                throw new ArgumentException();
            }

            // Only register if the target region exists.
            if (regionManager.Regions.ContainsRegionWithName(region))
            {
                // Set the data context of the view. This data context will be applied for the whole rendering hierarchy!
                view.DataContext = viewModel;

                // Checking first keeps a repeated call from adding the same view instance twice;
                // the view is still re-activated and its DataContext replaced.
                if (!regionManager.Regions[region].Views.Contains(view))
                {
                    // Add the view to region.
                    regionManager.AddToRegion(region, view);
                }

                // Make the registered view visible.
                regionManager.Regions[region].Activate(view);
            }
            else
            {
                // A missing region is an error rather than a silent no-op, so callers must attach
                // the region before adding views.
                throw new ViewRegistrationException("Region was not found in the RegionManager.Regions property");
            }
        }

        #endregion

        #region Extensions For Module System

        /// <summary>
        /// Throws when the name is already registered; otherwise the target becomes a region under
        /// this manager with that name.
        /// </summary>
        public static void AttachNewRegion(this IRegionManager regionManager, DependencyObject regionTarget, string regionName)
        {
            if (regionManager.Regions.ContainsRegionWithName(regionName))
            {
                throw new ArgumentException("Region already exists.", regionName);
            }

            RegionManager.SetRegionManager(regionTarget, regionManager);
            RegionManager.SetRegionName(regionTarget, regionName);
        }

        public static void RequestNavigate<T>(this IRegionManager regionManager, string regionName)
        {
            // Navigates with a callback that ignores the result.
            RequestNavigate<T>(regionManager, regionName, nr => { });
        }

        public static void RequestNavigate<T>(this IRegionManager regionManager, string regionName,
            Action<NavigationResult> navigationCallBack)
        {

            // The navigation target is the relative URI built from T's full type name, e.g. a type
            // Shop.Views.Cart becomes "Shop.Views.Cart".
            regionManager.RequestNavigate(regionName,
                new Uri(typeof(T).FullName, UriKind.Relative),
                navigationCallBack);
        }

        #endregion
    }
}

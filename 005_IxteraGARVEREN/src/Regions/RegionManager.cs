/*
 * The application's region manager (exported to MEF as IRegionManager) and the attached properties
 * that make an element a region: RegionName names it, RegionManager (set on it or on an ancestor,
 * e.g. the main window) is the manager it registers with. A ContentControl shows the active view,
 * an ItemsControl all views; a region adapter registered in the RegionAdapterMappings for the
 * element's type creates the region instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;

namespace Ixtera.GARVEREN.Regions
{
    /// <summary>
    /// Shared creation means MEF hands the same manager to every importer of IRegionManager.
    /// </summary>
    [Export(typeof(IRegionManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RegionManager : IRegionManager
    {
        /// <summary>
        /// Setting or changing RegionName on an element calls OnRegionNameChanged, which tries to
        /// create the region at once.
        /// </summary>
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        /// <summary>
        /// The value is not inherited through the tree; FindRegionManager walks up the ancestors
        /// itself to find the nearest one set.
        /// </summary>
        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null, OnRegionManagerChanged));

        /// <summary>
        /// Marks the region already created for an element; while it is non-null, TryCreateRegion
        /// creates no second region there.
        /// </summary>
        private static readonly DependencyProperty RegionProperty = DependencyProperty.RegisterAttached(
            "Region", typeof(IRegion), typeof(RegionManager), new PropertyMetadata(null));

        public RegionManager()
        {
            Regions = new RegionCollection(this);
        }

        public IRegionCollection Regions { get; }

        /// <summary>
        /// The new manager has its own empty region collection and is not taken from or registered
        /// with MEF.
        /// </summary>
        public IRegionManager CreateRegionManager()
        {
            return new RegionManager();
        }

        public static string GetRegionName(DependencyObject element)
        {
            return (string)element.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject element, string value)
        {
            element.SetValue(RegionNameProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject element)
        {
            return (IRegionManager)element.GetValue(RegionManagerProperty);
        }

        public static void SetRegionManager(DependencyObject element, IRegionManager value)
        {
            element.SetValue(RegionManagerProperty, value);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // TryCreateRegion returns false only when there is no name or no manager yet. In
            // either case the element is retried once it loads.
            if (!TryCreateRegion(d) && d is FrameworkElement element)
            {
                // Not in a tree with a region manager yet: try again once the element is loaded.
                RoutedEventHandler loaded = null;
                // The handler unhooks itself first, so it runs at most once per name change. If
                // there is still no manager at load time, a later RegionManager set on an ancestor
                // can still create the region.
                loaded = (sender, args) =>
                {
                    element.Loaded -= loaded;
                    TryCreateRegion(element);
                };
                element.Loaded += loaded;
            }
        }

        private static void OnRegionManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The manager set on a window reaches the named regions already inside it.
            foreach (var element in Descendants(d))
            {
                // Elements that already hold a region are skipped inside TryCreateRegion, so their
                // regions stay with the manager they registered with first.
                TryCreateRegion(element);
            }
        }

        /// <summary>
        /// Walks depth-first and lazily, root first, through logical children only. Visual-only
        /// children such as template parts are not reached.
        /// </summary>
        private static IEnumerable<DependencyObject> Descendants(DependencyObject root)
        {
            yield return root;
            foreach (var child in LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>())
            {
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        private static bool TryCreateRegion(DependencyObject element)
        {
            var name = GetRegionName(element);
            if (string.IsNullOrEmpty(name) || element.GetValue(RegionProperty) != null)
            {
                // Returns false when there is no name. When a region already exists it returns
                // true, so OnRegionNameChanged does not hook Loaded again.
                return !string.IsNullOrEmpty(name);
            }

            var manager = FindRegionManager(element);
            if (manager == null)
            {
                return false;
            }

            var region = CreateRegion(element, name);
            // The region is stored on the element before it is registered. Registering throws
            // ArgumentException when this manager already has a region of that name.
            element.SetValue(RegionProperty, region);
            manager.Regions.Add(region);
            return true;
        }

        private static IRegionManager FindRegionManager(DependencyObject element)
        {
            // Moves to the logical parent and falls back to the visual parent only when there is
            // none and the element is a Visual, so elements inside templates still reach a
            // window's manager.
            for (var current = element; current != null; current = LogicalTreeHelper.GetParent(current) ?? (current is Visual ? VisualTreeHelper.GetParent(current) : null))
            {
                var manager = GetRegionManager(current);
                if (manager != null)
                {
                    return manager;
                }
            }

            return null;
        }

        private static IRegion CreateRegion(DependencyObject element, string name)
        {
            // A registered adapter wins over the built-in handling, so a mapped ContentControl or
            // ItemsControl subclass gets the adapter's region instead.
            if (GetAdapter(element.GetType()) is IRegionAdapter adapter)
            {
                return adapter.Initialize(element, name);
            }

            if (element is ContentControl contentControl)
            {
                var region = new Region(name, true);
                // Single-active region: Content follows the one active view and becomes null when
                // none is active.
                region.ActiveViews.CollectionChanged +=
                    (sender, args) => contentControl.Content = region.ActiveViews.FirstOrDefault();
                return region;
            }

            if (element is ItemsControl itemsControl)
            {
                var region = new Region(name, false);
                // Here all views are shown, not only the active ones; binding to the live wrapper
                // makes later Add and Remove calls appear as items.
                itemsControl.ItemsSource = region.Views;
                return region;
            }

            throw new InvalidOperationException("No region can be created on a " + element.GetType().Name + ".");
        }

        /// <summary>
        /// Returns object, and the caller pattern-matches it to IRegionAdapter. Exceptions of types
        /// other than the four filtered ones propagate out of CreateRegion.
        /// </summary>
        private static object GetAdapter(Type controlType)
        {
            try
            {
                var mappings = ServiceLocator.Current.GetInstance<RegionAdapterMappings>();
                return mappings.GetMapping(controlType);
            }
            catch (Exception ex) when (ex is ActivationException || ex is KeyNotFoundException || ex is NullReferenceException || ex is InvalidOperationException)
            {
                // No service locator, no mappings or no adapter for this type: the built-in regions serve.
                return null;
            }
        }
    }

    /// <summary>
    /// The regions of one manager, by name.
    /// </summary>
    public class RegionCollection : IRegionCollection
    {
        /// <summary>
        /// Registration order is kept. Lookups are linear scans using ordinal, case-sensitive name
        /// equality.
        /// </summary>
        private readonly List<IRegion> regions = new List<IRegion>();
        private readonly IRegionManager regionManager;

        public RegionCollection(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public IRegion this[string regionName]
        {
            get
            {
                var region = this.regions.FirstOrDefault(r => r.Name == regionName);
                if (region == null)
                {
                    // A missing name throws rather than returning null; ContainsRegionWithName
                    // lets callers check first.
                    throw new KeyNotFoundException("The region manager has no region " + regionName + ".");
                }

                return region;
            }
        }

        public void Add(IRegion region)
        {
            if (region == null)
            {
                throw new ArgumentNullException(nameof(region));
            }

            if (this.ContainsRegionWithName(region.Name))
            {
                throw new ArgumentException("A region " + region.Name + " is registered already.", nameof(region));
            }

            this.regions.Add(region);
            // The back-reference is set once the region is in the list. The event reports its
            // index as the last position, Count - 1.
            region.RegionManager = this.regionManager;
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, region, this.regions.Count - 1));
        }

        public bool ContainsRegionWithName(string regionName)
        {
            return this.regions.Any(r => r.Name == regionName);
        }

        public bool Remove(string regionName)
        {
            var index = this.regions.FindIndex(r => r.Name == regionName);
            if (index < 0)
            {
                return false;
            }

            var region = this.regions[index];
            this.regions.RemoveAt(index);
            // Only the back-reference is cleared; the region's views and its element are left as
            // they are. The event carries the old index.
            region.RegionManager = null;
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, region, index));
            return true;
        }

        public IEnumerator<IRegion> GetEnumerator()
        {
            // Enumerates a copy, so regions can be added or removed while a caller loops.
            return this.regions.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The forms modules use to place views: add a view to a region, navigate a region to a view.
    /// </summary>
    public static class RegionNavigationExtensions
    {
        public static IRegionManager AddToRegion(this IRegionManager regionManager, string regionName, object view)
        {
            if (regionManager == null)
            {
                throw new ArgumentNullException(nameof(regionManager));
            }

            // A missing region throws KeyNotFoundException from the indexer. The manager is
            // returned so that calls can be chained.
            regionManager.Regions[regionName].Add(view);
            return regionManager;
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source)
        {
            // RelativeOrAbsolute accepts a bare contract name such as a type's full name. The
            // empty callback discards the result, so failures are not reported to this caller.
            RequestNavigate(regionManager, regionName, new Uri(source, UriKind.RelativeOrAbsolute), result => { });
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            if (regionManager == null)
            {
                throw new ArgumentNullException(nameof(regionManager));
            }

            if (!regionManager.Regions.ContainsRegionWithName(regionName))
            {
                // Unlike AddToRegion, a missing region is reported through the callback with a
                // null context instead of being thrown.
                navigationCallback?.Invoke(new NavigationResult(null, new ViewRegistrationException("The region manager has no region " + regionName + ".")));
                return;
            }

            regionManager.Regions[regionName].RequestNavigate(source, navigationCallback);
        }
    }
}

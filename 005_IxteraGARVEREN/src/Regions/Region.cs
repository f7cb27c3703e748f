/*
 * A region's views and active views. A single-active region (one shown at a time, as in a
 * ContentControl) deactivates the other views when one is activated.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixtera.GARVEREN.Regions
{
    /// <summary>
    /// Keeps the region's views in insertion order and, as a subset of them, the active ones. Add,
    /// Remove, Activate and Deactivate are the only paths that change either list, and they keep
    /// every active view inside Views.
    /// </summary>
    public class Region : IRegion
    {
        /// <summary>
        /// The two backing lists are exposed only through the read-only ViewsCollection wrappers
        /// below. Callers can watch CollectionChanged on them but cannot add or remove items
        /// directly.
        /// </summary>
        private readonly ObservableCollection<object> views = new ObservableCollection<object>();
        private readonly ObservableCollection<object> activeViews = new ObservableCollection<object>();
        private readonly bool singleActiveView;

        public Region(string name, bool singleActiveView)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A region needs a name.", nameof(name));
            }

            Name = name;
            this.singleActiveView = singleActiveView;
            Views = new ViewsCollection(this.views);
            ActiveViews = new ViewsCollection(this.activeViews);
            // The navigation service gets a back-reference to this region, which it reads on every
            // request to find, add and activate views.
            NavigationService = new RegionNavigationService { Region = this };
        }

        public string Name { get; }

        public IViewsCollection Views { get; }

        public IViewsCollection ActiveViews { get; }

        public IRegionManager RegionManager { get; set; }

        public IRegionNavigationService NavigationService { get; }

        public void Add(object view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // Contains uses the view's Equals, so a second view that compares equal is refused as
            // well.
            if (this.views.Contains(view))
            {
                throw new InvalidOperationException("The view is in the region " + Name + " already.");
            }

            this.views.Add(view);
        }

        public void Remove(object view)
        {
            // Deactivating first keeps the active views a subset of the views. A view not in the
            // region is a no-op in both steps, since ObservableCollection.Remove just returns
            // false.
            this.Deactivate(view);
            this.views.Remove(view);
        }

        public void Activate(object view)
        {
            if (!this.views.Contains(view))
            {
                throw new ArgumentException("The view is not in the region " + Name + ".", nameof(view));
            }

            if (this.singleActiveView)
            {
                // ToList takes a snapshot because removing from activeViews while the Where is
                // still enumerating it would throw. Example: with A active, Activate(B) removes A
                // and then adds B, so observers see a Remove event followed by an Add.
                foreach (var other in this.activeViews.Where(v => v != view).ToList())
                {
                    this.activeViews.Remove(other);
                }
            }

            // Re-activating a view that is already active adds nothing and raises no event.
            if (!this.activeViews.Contains(view))
            {
                this.activeViews.Add(view);
            }
        }

        public void Deactivate(object view)
        {
            this.activeViews.Remove(view);
        }

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            NavigationService.RequestNavigate(target, navigationCallback);
        }

        /// <summary>
        /// The wrapper reads the live list it is given, so later changes to the region show through
        /// it and raise its CollectionChanged.
        /// </summary>
        private sealed class ViewsCollection : ReadOnlyObservableCollection<object>, IViewsCollection
        {
            public ViewsCollection(ObservableCollection<object> list)
                : base(list)
            {
            }
        }
    }
}

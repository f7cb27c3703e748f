/*
 * A named place in the UI that holds views and shows the active ones, and the data of a navigation
 * request (context, result, event args).
 */
using System;

namespace Ixtera.GARVEREN.Regions
{
    public interface IRegion : INavigateAsync
    {
        string Name { get; }

        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        IRegionManager RegionManager { get; set; }

        IRegionNavigationService NavigationService { get; }

        void Add(object view);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri)
        {
            NavigationService = navigationService;
            Uri = uri;
        }

        public IRegionNavigationService NavigationService { get; }

        public Uri Uri { get; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationResult(NavigationContext context, Exception error)
        {
            Context = context;
            Error = error;
            Result = false;
        }

        public NavigationContext Context { get; }

        public Exception Error { get; }

        /// <summary>
        /// True when the view was shown, false when navigation failed or was refused.
        /// </summary>
        public bool? Result { get; }
    }

    public class RegionNavigationEventArgs : EventArgs
    {
        public RegionNavigationEventArgs(NavigationContext navigationContext)
        {
            NavigationContext = navigationContext;
        }

        public NavigationContext NavigationContext { get; }

        public Uri Uri
        {
            get { return NavigationContext?.Uri; }
        }
    }

    public class RegionNavigationFailedEventArgs : RegionNavigationEventArgs
    {
        public RegionNavigationFailedEventArgs(NavigationContext navigationContext, Exception error)
            : base(navigationContext)
        {
            Error = error;
        }

        public Exception Error { get; }
    }

    public class ViewRegisteredEventArgs : EventArgs
    {
        public ViewRegisteredEventArgs(string regionName, Func<object> getViewDelegate)
        {
            RegionName = regionName;
            GetView = getViewDelegate;
        }

        public string RegionName { get; }

        public Func<object> GetView { get; }
    }

    /// <summary>
    /// Thrown when a view can't be placed in a region (for instance, the region does not exist).
    /// </summary>
    [Serializable]
    public class ViewRegistrationException : Exception
    {
        public ViewRegistrationException(string message)
            : base(message)
        {
        }

        public ViewRegistrationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

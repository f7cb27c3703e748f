namespace Ixtera.GARVEREN.Regions
{
    using System;

    /// <summary>
    /// Implement this interface to indicate when the user is requesting navigation away from this view and to
    /// supply an implementation that approves or denies the navigation.
    /// </summary>
    public interface IConfirmNavigationRequest : INavigationAware
    {
        /// <summary>
        /// Requests confirmation of navigation away from this view to navigate to the specified target.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">
        /// To approve navigation, invoke this callback with <c>true</c>.
        /// To deny navigation, invoke this callback with <c>false</c>.
        /// </param>
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }
}

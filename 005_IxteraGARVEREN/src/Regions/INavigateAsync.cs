/*
 * Contract for starting navigation to a Uri and reporting its NavigationResult through a callback.
 */
using System;

namespace Ixtera.GARVEREN.Regions
{
    public interface INavigateAsync
    {
        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }
}

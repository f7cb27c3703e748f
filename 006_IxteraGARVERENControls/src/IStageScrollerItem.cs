namespace Ixtera.GARVEREN.Controls
{
    using System.Collections.Generic;

    using Ixtera.GARVEREN.Modularity;

    /// <summary>
    /// A module the stage scroller shows as one stage, with the targets it can navigate to.
    /// </summary>
    public interface IStageScrollerItem : IModule
    {
        IEnumerable<NavigationTarget> NavigationTargets { get; }

        void RequestNavigate(string targetId);
    }
}

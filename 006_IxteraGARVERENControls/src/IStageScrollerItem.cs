namespace Ixtera.GARVEREN.Controls
{
    using System.Collections.Generic;

    /// <summary>
    /// A module the stage scroller shows as one stage, with the targets it can navigate to.
    /// </summary>
    public interface IStageScrollerItem
    {
        string Id { get; }

        bool IsEnabled { get; }

        IEnumerable<NavigationTarget> NavigationTargets { get; }

        void RequestNavigate(string targetId);
    }
}

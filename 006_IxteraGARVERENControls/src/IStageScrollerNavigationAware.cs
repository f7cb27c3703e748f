namespace Ixtera.GARVEREN.Controls
{
    using System.ComponentModel;

    /// <summary>
    /// A stage scroller item that is asked before the scroller leaves it, and may cancel.
    /// </summary>
    public interface IStageScrollerNavigationAware
    {
        void OnNavigatingFrom(string id, CancelEventArgs e);
    }
}

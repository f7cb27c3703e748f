namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// What a <see cref="ComposableTreeView"/> selects when an item is chosen.
    /// </summary>
    public enum TreeViewSelectionMode
    {
        Default,
        FirstChild
    }
}

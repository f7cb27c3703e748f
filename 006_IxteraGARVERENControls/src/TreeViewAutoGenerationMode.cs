namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// How a <see cref="ComposableTreeView"/> builds its levels.
    /// </summary>
    public enum TreeViewAutoGenerationMode
    {
        Default,
        RemoveSingleChildGroups
    }
}

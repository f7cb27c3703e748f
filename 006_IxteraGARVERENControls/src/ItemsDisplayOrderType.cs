namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The order in which items are shown.
    /// </summary>
    public enum ItemsDisplayOrderType
    {
        Unsorted,
        DisplayIndex,
        DisplayProperty
    }
}

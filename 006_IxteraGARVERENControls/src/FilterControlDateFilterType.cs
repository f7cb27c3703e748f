namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// How a <see cref="FilterControlDateFilter"/> compares an item's date with the chosen date.
    /// </summary>
    public enum FilterControlDateFilterType
    {
        ExactDate,
        BeforeDate,
        AfterDate
    }
}

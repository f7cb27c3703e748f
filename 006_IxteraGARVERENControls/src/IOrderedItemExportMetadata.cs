namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Export metadata that orders the exported items.
    /// </summary>
    public interface IOrderedItemExportMetadata
    {
        int Order { get; }
    }
}

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The kind of cell content a <see cref="DataGrid"/> shows.
    /// </summary>
    public enum DataGridContentType
    {
        MultiLine
    }
}

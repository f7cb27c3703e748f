namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// When a scroll bar shows (see <see cref="ScrollBar"/>).
    /// </summary>
    public enum ScrollBarVisibilityMode
    {
        OnMouseOver
    }
}

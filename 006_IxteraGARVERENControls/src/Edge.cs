namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// An edge of a rectangle (see <see cref="EdgeExtensions"/>).
    /// </summary>
    public enum Edge
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }
}

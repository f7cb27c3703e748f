namespace Ixtera.GARVEREN.Internals
{
    /// <summary>
    /// The edge of a window a WindowBorder element stands for.
    /// </summary>
    internal enum BorderPosition
    {
        Left,
        Top,
        Right,
        Bottom
    }
}

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The corner a <see cref="ShadowBorder"/> casts its shadow to.
    /// </summary>
    public enum ShadowDirection
    {
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft
    }
}

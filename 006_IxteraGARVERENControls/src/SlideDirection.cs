namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The direction the stage scroller slides to.
    /// </summary>
    public enum SlideDirection
    {
        Left,
        Right
    }
}

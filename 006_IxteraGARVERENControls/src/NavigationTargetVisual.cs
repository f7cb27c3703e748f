namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The look of a <see cref="NavigationTarget"/>; a value's Description names its style key,
    /// a value without one keeps the default style.
    /// </summary>
    public enum NavigationTargetVisual
    {
        Default
    }
}

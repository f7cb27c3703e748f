namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Size of the icon a message dialog shows.
    /// </summary>
    public enum IconSize
    {
        X32
    }
}

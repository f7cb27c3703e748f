namespace Ixtera.GARVEREN.Effects
{
    /// <summary>
    /// Defines overlay types
    /// </summary>
    public enum OverlayType
    {
        /// <summary>
        /// Apply overlay to all windows except source window.
        /// </summary>
        AllWindows,

        /// <summary>
        /// Apply overlay to source window only.
        /// </summary>
        SourceWindow
    }
}

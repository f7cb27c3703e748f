namespace Ixtera.GARVEREN.Resources
{
    /// <summary>
    /// Class used to store the keys of all cursor resources stored in 
    /// <see cref="Ixtera.GARVEREN.Resources"/> assembly dll.
    /// </summary>
    public static class CursorResourceKeys
    {
        /// <summary>
        /// Key of cursor resource for minimizing
        /// </summary>
        public const string Minimize = "Minimize";

        /// <summary>
        /// Key of cursor rsource for maximizing
        /// </summary>
        public const string Maximize = "Maximize";
    }
}

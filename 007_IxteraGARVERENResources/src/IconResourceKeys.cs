namespace Ixtera.GARVEREN.Resources
{
    /// <summary>
    /// Class used to retain the keys for all image resources stored inside the 
    /// <see cref="Ixtera.GARVEREN.Resources"/> assembly dll.
    /// </summary>
    public static class IconResourceKeys
    {
        /// <summary>
        /// Key for official Ixtera icon sized 16x16
        /// </summary>
        public const string IXTERA_16x16 = "ixtera16.ico";

        /// <summary>
        /// Key for official Ixtera icon sized 32x32
        /// </summary>
        public const string IXTERA_32x32 = "ixtera32.ico";
    }
}

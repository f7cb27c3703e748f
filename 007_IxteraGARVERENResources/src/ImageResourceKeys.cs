namespace Ixtera.GARVEREN.Resources
{
    /// <summary>
    /// Class used to retain the keys for all image resources stored inside the 
    /// <see cref="Ixtera.GARVEREN.Resources"/> assembly dll.
    /// </summary>
    public static class ImageResourceKeys
    {
        /// <summary>
        /// Key for image sized 48px X 48px - a picture containing an 'error' symbol
        /// </summary>
        public const string Error_48x48 = "error48.png";

        /// <summary>
        /// Key for image sized 48px X 48px - a picture containing a 'copy' symbol
        /// </summary>
        public const string Copy_48x48 = "copy48.png";
        
        /// <summary>
        /// Key for image sized 48px X 48px - a picture containing an 'info' symbol
        /// </summary>
        public const string Information_48x48 = "information48.png";

        /// <summary>
        /// Key for image sized 48px X 48px - a picture containing a 'question' symbol
        /// </summary>
        public const string Question_48x48 = "question48.png";

        /// <summary>
        /// Key for image sized 20px X 20px - a picture containing a 'question' symbol
        /// </summary>
        public const string Question_20X20 = "question20.png";

        /// <summary>
        /// Key for image sized 48px X 48px - a picture containing a 'lock' symbol
        /// </summary>
        public const string Secure_48x48 = "secure48.png";

        /// <summary>
        /// Key for image sized 48px X 48px - a picture containing a 'warning' symbol
        /// </summary>
        public const string Warning_48x48 = "warning48.png";
    }
}

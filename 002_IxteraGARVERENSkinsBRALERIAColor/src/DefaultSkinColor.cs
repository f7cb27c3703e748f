using System;
using Ixtera.GARVEREN;
using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Skins.BRALERIA.Color
{
    /// <summary>
    /// This is the default skin class.
    /// </summary>
    [Export(typeof(ISkinColor))]
    public class DefaultSkinColor : ISkinColor, ISkin
    {
        /// <summary>
        /// Relative pack URI naming this assembly's own component resource, so the colour
        /// dictionary resolves from this assembly regardless of which assembly loads the skin.
        /// </summary>
        private Uri uri = new Uri("/Ixtera.GARVEREN.Skins.BRALERIA.Color;component/DefaultSkinColor.xaml", UriKind.Relative);

        /// <summary>
        /// Constructor.
        /// </summary>
        public DefaultSkinColor()
        {
        }

        #region ISkin Members

        /// <summary>
        /// Gets the id of the skin.
        /// </summary>
        public string Id
        {
            // Fixed identifier returned on every call; changing it breaks any lookup keyed on it.
            get { return "IxteraGARVERENSkinsBRALERIAColor"; }
        }

        /// <summary>
        /// Gets the entry point of the skin.
        /// </summary>
        public Uri EntryPoint
        {
            // Returns the same Uri instance each time.
            get { return uri; }
        }

        /// <summary>
        /// Gets the title of the skin.
        /// </summary>
        public string Title
        {
            get { return "Ixtera Default BRALERIA Skin Color"; }
        }

        #endregion
    }
}

using System;

namespace Ixtera.GARVEREN.Help
{
    /// <summary>
    /// In help setting file given type of files will be used in specific order.
    /// Baseline for ordering correct Format file types is in this enumeration.
    /// </summary>
    [Serializable]
    public enum HelpFormat
    {
        HTML,
        CHM,
        PDF,
        AV,
        IMAGE,
        UNKNOW,
        MHT,
        // HTML help with separate dependencies (images, styles) that are loaded with it.
        HTMLv2
    }
}

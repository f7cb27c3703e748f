using System;
using System.Collections.Generic;
using System.Globalization;

namespace Ixtera.GARVEREN.Help
{
    /// <summary>
    /// All information required for the <see cref="HelpViewer"/> to display help pages.
    /// </summary>
    [Serializable]
    public class HelpViewerParams
    {
        /// <summary>
        /// Gets or sets the culture.
        /// </summary>
        /// <value>The culture.</value>
        public CultureInfo CultureInfo { get; set; }

        /// <summary>
        /// Gets or sets the help sources.
        /// </summary>
        /// <value>The help sources.</value>
        public IEnumerable<HelpSource> HelpSources { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }
    }
}

namespace Ixtera.GARVEREN.Help
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provide the source data for help activate event.
    /// </summary>
    public class HelpActivationArg : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpActivationArg" /> class.
        /// </summary>
        public HelpActivationArg()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpActivationArg"/> class.
        /// </summary>
        /// <param name="helpSources">The help sources.</param>
        public HelpActivationArg(List<HelpSource> helpSources)
        {
            this.HelpSources = helpSources;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the event shall cancel invoked help activation process.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the activation event is cancel; otherwise, <c>false</c>.
        /// </value>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets or sets the content control, the event list is able to take a help viewer or use the inputs in this argument
        /// parameter to create a help viewer by you own and assign it to the content control object.
        /// </summary>
        /// <value>
        /// The content control.
        /// </value>
        public object ContentControl { get; set; }

        /// <summary>
        /// Gets help source elements, chosen by used with press of help key. 
        /// They contain information of help file path, topics and title/description of the requested help content.
        /// </summary>
        /// <value>
        /// The help sources.
        /// </value>
        public List<HelpSource> HelpSources { get; }

        /// <summary>
        /// Gets or sets gives you an opportunity to assign a help viewer and
        /// displaying with the given inputs
        /// </summary>
        /// <value>
        /// Type help viewer like in IHelpViewer
        /// </value>
        public IHelpViewer HelpViewer { get; set; }

        #endregion
    }
}

namespace Ixtera.GARVEREN.Help
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    
    [Serializable, DataContract(IsReference = true)]
    public class HelpSourceBase
    {
        #region Properties 

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the chm file path.
        /// </summary>
        [DataMember]
        public string File { get; set; }

        /// <summary>
        /// Gets or sets the help format.
        /// </summary>
        /// <value>
        /// The help source type.
        /// </value>
        [DataMember]
        public HelpFormat HelpFormat { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the topics.
        /// </summary>
        /// <value>
        /// The topics.
        /// </value>
        [DataMember]
        public List<string> Topics { get; set; }
        #endregion

    }

}

namespace Ixtera.GARVEREN.Help
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class contain the informations about the help content. This informations is used by the help viewer.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    public class HelpSource
    {
        public HelpSource()
        {
            this.Topics = new List<string>();
            this.File = "";
        } 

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
        /// Determines wehther the help source is from the reseller customization.
        /// </summary>
        [DataMember]
        public bool IsCustomerHelp { get; set; }

        [DataMember]
        public int PDFLevel { get; set; }

        [DataMember]
        public string TopicId { get; set; }

        [DataMember]
        public int PDFPageNumber { get; set; }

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

    /// <summary>
    /// The help source comparer.
    /// </summary>
    public class HelpSourceComparer : IEqualityComparer<HelpSource>
    {
        public bool Equals(HelpSource first, HelpSource second)
        {

            return string.Equals(first.File, second.File) && first.Topics.SequenceEqual(second.Topics);
        }

        public int GetHashCode(HelpSource obj)
        {
            var comparer = new System.Text.StringBuilder(obj.File);
            foreach (var helpTopic in obj.Topics)
            {
                comparer.Append(helpTopic);
            }
            return comparer.ToString().GetHashCode();
        }
    }

}

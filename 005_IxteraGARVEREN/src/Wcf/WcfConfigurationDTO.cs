/*
 * Carries WCF client connection settings in two forms: WcfConfigurationElement binds them to
 * attributes of a configuration section, with defaults and validation, and WcfConfigurationDTO is
 * a plain serializable copy with public setters. Implicit conversions copy all eight values field
 * by field in each direction, so a setting read from config can be passed around as a DTO and
 * turned back into an element. Defaults match except for Binding, which is BasicHttpBinding on a
 * new DTO but WSHttpBinding on an element whose attribute is absent.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace Ixtera.GARVEREN.Wcf
{

#pragma warning disable 1591
    [Serializable]
    public class WcfConfigurationDTO
    {
        /// <summary>
        /// Every quota starts at Int32.MaxValue, so a DTO built in code imposes no reader limits
        /// unless a caller lowers them.
        /// </summary>
        public WcfConfigurationDTO()
        {
            BaseAddress = "http://localhost:8080/base/";
            Binding = "BasicHttpBinding";
            MaxArrayLength = Int32.MaxValue;
            MaxBytesPerRead = Int32.MaxValue;
            MaxDepth = Int32.MaxValue;
            MaxNameTableCharCount = Int32.MaxValue;
            MaxStringContentLength = Int32.MaxValue;
            ReaderQuotas = Int32.MaxValue;
        }

        /// <summary>
        /// The Name of the connected web site (WCF Service URI)
        /// </summary>
        public string BaseAddress{get;set;}
       
        /// <summary>
        /// The Binding. (NetTcpBinding|WSHttpBinding|BasicHttpBinding).
        /// </summary>
        public string Binding { get; set; }

        /// <summary>
        /// The MaxArrayLength.
        /// </summary>
        public int MaxArrayLength { get; set; }

        /// <summary>
        /// The MaxBytesPerRead.
        /// </summary>
        public int MaxBytesPerRead { get; set; }

        /// <summary>
        /// The MaxDepth.
        /// </summary>
        public int MaxDepth { get; set; }

        /// <summary>
        /// The MaxNameTableCharCount.
        /// </summary>
        public int MaxNameTableCharCount { get; set; }

        /// <summary>
        /// The MaxStringContentLength.
        /// </summary>
        public int MaxStringContentLength { get; set; }

        /// <summary>
        /// The ReaderQuotas.
        /// </summary>
        public int ReaderQuotas { get; set; }

        /// <summary>
        /// Builds a new element and assigns through its setters, so every value passes the
        /// element's validators. For example, a Binding of "Http" or a negative MaxDepth is
        /// rejected during conversion.
        /// </summary>
        public static implicit operator WcfConfigurationElement(WcfConfigurationDTO dto)
        {
            return new WcfConfigurationElement
            {
                BaseAddress = dto.BaseAddress,
                Binding = dto.Binding,
                MaxArrayLength = dto.MaxArrayLength,
                MaxBytesPerRead = dto.MaxBytesPerRead,
                MaxDepth = dto.MaxDepth,
                MaxNameTableCharCount = dto.MaxNameTableCharCount,
                MaxStringContentLength = dto.MaxStringContentLength,
                ReaderQuotas = dto.ReaderQuotas
            };
        }



        /// <summary>
        /// A null element converts to a null DTO. Values are read through the element's getters, so
        /// attributes absent from config arrive as their declared defaults, such as WSHttpBinding
        /// and Int32.MaxValue.
        /// </summary>
        public static implicit operator WcfConfigurationDTO(WcfConfigurationElement element)
        {
            if (element == null)
                return null;

            return new WcfConfigurationDTO
            {
                BaseAddress = element.BaseAddress,
                Binding = element.Binding,
                MaxArrayLength = element.MaxArrayLength,
                MaxBytesPerRead = element.MaxBytesPerRead,
                MaxDepth = element.MaxDepth,
                MaxNameTableCharCount = element.MaxNameTableCharCount,
                MaxStringContentLength = element.MaxStringContentLength,
                ReaderQuotas = element.ReaderQuotas
            };
        }
    }

    /// <summary>
        /// Represents a websites' configuration information.
        /// </summary>
    [Serializable]
    public class WcfConfigurationElement : ConfigurationElement
    {
        #region Constants
        /// <summary>
        /// These are the XML attribute names; each constant feeds both the ConfigurationProperty
        /// attribute and the indexer, so renaming one changes the attribute name that config files
        /// must use.
        /// </summary>
        internal const string BaseAddressPropertyName = "baseAddress";
        internal const string BindingPropertyName = "binding";
        internal const string ReaderQuotasPropertyName = "readerQuotas";
        internal const string MaxArrayLengthPropertyName = "maxArrayLength";
        internal const string MaxBytesPerReadPropertyName = "maxBytesPerRead";
        internal const string MaxDepthPropertyName = "maxDepth";
        internal const string MaxNameTableCharCountPropertyName = "maxNameTableCharCount";
        internal const string MaxStringContentLengthPropertyName = "maxStringContentLength";
        #endregion


        #region Configuration

        /// <summary>
        /// The Name of the connected web site (WCF Service URI)
        /// </summary>
        [Description("The BaseAddress ")]
        [TypeConverter(typeof(WhiteSpaceTrimStringConverter))]
        [System.Configuration.ConfigurationProperty(BaseAddressPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = "http://localhost:8080/base/")]
        [RegexStringValidator("(?<Protocol>\\w+):\\/\\/(?<Domain>[\\w@][\\w.:@]+)\\/?[\\w\\.?=%&=\\-@/$,]*")]
        public string BaseAddress
        {
            get { return (string)base[BaseAddressPropertyName]; }
            set { base[BaseAddressPropertyName] = value; }
        }

        /// <summary>
        /// The Binding. (NetTcpBinding|WSHttpBinding|BasicHttpBinding).
        /// </summary>
        [Description("The Binding. (NetTcpBinding|WSHttpBinding|BasicHttpBinding).")]
        [System.Configuration.ConfigurationProperty(BindingPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = "WSHttpBinding")]
        [RegexStringValidator("^(?i-msnx:NetTcpBinding|WSHttpBinding|BasicHttpBinding)$")]
        public string Binding
        {
            // The inline i option makes the match case-insensitive, and the anchors reject
            // anything longer than one of the three names; for example, "nettcpbinding" passes and
            // "NetTcpBinding2" fails.
            get { return (string)base[BindingPropertyName]; }
            set { base[BindingPropertyName] = value; }
        }

        /// <summary>
        /// The MaxArrayLength.
        /// </summary>
        [Description("The MaxArrayLength.")]
        [System.Configuration.ConfigurationProperty(MaxArrayLengthPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = Int32.MaxValue)]
        [IntegerValidator(MinValue = 0)]
        public int MaxArrayLength
        {
            // Like the other integer quotas below, an absent attribute yields Int32.MaxValue, and
            // the validator allows any value from 0 up to Int32.MaxValue.
            get { return (int)base[MaxArrayLengthPropertyName]; }
            set { base[MaxArrayLengthPropertyName] = value; }
        }

        /// <summary>
        /// The MaxBytesPerRead.
        /// </summary>
        [Description("The MaxBytesPerRead.")]
        [System.Configuration.ConfigurationProperty(MaxBytesPerReadPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = Int32.MaxValue)]
        [IntegerValidator(MinValue = 0)]
        public int MaxBytesPerRead
        {
            get { return (int)base[MaxBytesPerReadPropertyName]; }
            set { base[MaxBytesPerReadPropertyName] = value; }
        }

        /// <summary>
        /// The MaxDepth.
        /// </summary>
        [Description("The MaxDepth.")]
        [System.Configuration.ConfigurationProperty(MaxDepthPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = Int32.MaxValue)]
        [IntegerValidator(MinValue = 0)]
        public int MaxDepth
        {
            get { return (int)base[MaxDepthPropertyName]; }
            set { base[MaxDepthPropertyName] = value; }
        }

        /// <summary>
        /// The MaxNameTableCharCount.
        /// </summary>
        [Description("The MaxNameTableCharCount.")]
        [System.Configuration.ConfigurationProperty(MaxNameTableCharCountPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = Int32.MaxValue)]
        [IntegerValidator(MinValue = 0)]
        public int MaxNameTableCharCount
        {
            get { return (int)base[MaxNameTableCharCountPropertyName]; }
            set { base[MaxNameTableCharCountPropertyName] = value; }
        }

        /// <summary>
        /// The MaxStringContentLength.
        /// </summary>
        [Description("The MaxStringContentLength.")]
        [System.Configuration.ConfigurationProperty(MaxStringContentLengthPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = Int32.MaxValue)]
        [IntegerValidator(MinValue = 0)]
        public int MaxStringContentLength
        {
            get { return (int)base[MaxStringContentLengthPropertyName]; }
            set { base[MaxStringContentLengthPropertyName] = value; }
        }

        /// <summary>
        /// The ReaderQuotas.
        /// </summary>
        [Description("The ReaderQuotas.")]
        [System.Configuration.ConfigurationProperty(ReaderQuotasPropertyName, IsRequired = false, IsKey = false,
            IsDefaultCollection = false, DefaultValue = Int32.MaxValue)]
        [IntegerValidator(MinValue = 0)]
        public int ReaderQuotas
        {
            // Stored as one integer under the readerQuotas attribute, validated like the other
            // quotas.
            get { return (int)base[ReaderQuotasPropertyName]; }
            set { base[ReaderQuotasPropertyName] = value; }
        }

        /// <summary>
        /// Returning false keeps the setters usable even on elements loaded from a configuration
        /// file, which the base class would otherwise treat as read-only and reject writes to.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }

        #endregion
    }
#pragma warning restore 1591
}

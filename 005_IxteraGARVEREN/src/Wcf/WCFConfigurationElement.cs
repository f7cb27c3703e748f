/*
 * A configuration element that holds a base address, a binding name and six integer limits. Each
 * property reads and writes the base property bag under a camelCase attribute name, and its
 * default and validation are declared through attributes. IsReadOnly is overridden so values can
 * be assigned in code, which the WCFConfigurationDTO conversion relies on.
 */
namespace Ixtera.GARVEREN.WCF
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.ServiceModel.Description;

    [Serializable]
    public class WCFConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// These names are used both in the ConfigurationProperty attributes and in the indexer
        /// calls, so changing one changes the XML attribute name in configuration files.
        /// </summary>
        internal const string BaseAddressPropertyName = "baseAddress";
        internal const string BindingPropertyName = "binding";
        internal const string ReaderQuotasPropertyName = "readerQuotas";
        internal const string MaxArrayLengthPropertyName = "maxArrayLength";
        internal const string MaxBytesPerReadPropertyName = "maxBytesPerRead";
        internal const string MaxDepthPropertyName = "maxDepth";
        internal const string MaxNameTableCharCountPropertyName = "maxNameTableCharCount";
        internal const string MaxStringContentLengthPropertyName = "maxStringContentLength";
        /// <summary>
        /// Returning false means the property setters never hit ConfigurationElement's read-only
        /// check, even for an element loaded from a configuration file.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }


        [TypeConverter(typeof(WhiteSpaceTrimStringConverter))]
        [ConfigurationProperty(BaseAddressPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = "http://localhost:8080/base/" )]
        [RegexStringValidator(@"(?<Protocol>\w+):\/\/(?<Domain>[\w@][\w.:@]+)\/?[\w\.?=%&=\-@/$,]*")]
        [Description("The BaseAddress ")]
        public string BaseAddress
        {
            get
            {
                return ((string)(base[WCFConfigurationElement.BaseAddressPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.BaseAddressPropertyName] = value;
            }
        }

        /// <summary>
        /// The inline option makes the match case-insensitive. The pattern is anchored, so the
        /// value must be exactly one of the three names. The
        /// declared default is WSHttpBinding.
        /// </summary>
        [RegexStringValidator(@"^(?i-msnx:NetTcpBinding|WSHttpBinding|BasicHttpBinding)$")]
        [ConfigurationProperty(BindingPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = "WSHttpBinding") ]
        [Description("The Binding. (NetTcpBinding|WSHttpBinding|BasicHttpBinding).")]
        public string Binding
        {
            get
            {
                return ((string)(base[WCFConfigurationElement.BindingPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.BindingPropertyName] = value;
            }
        }

        /// <summary>
        /// The default 2147483647 is Int32.MaxValue. The validator allows 0 through Int32.MaxValue,
        /// so only negative values are rejected.
        /// </summary>
        [Description("The ReaderQuotas.")]
        [ConfigurationProperty(ReaderQuotasPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2147483647 )]
        [IntegerValidator(MinValue = 0, MaxValue = Int32.MaxValue)]
        public int ReaderQuotas
        {
            get
            {
                // The unboxing cast to int works because the property is declared with an int
                // default.
                return ((int)(base[WCFConfigurationElement.ReaderQuotasPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.ReaderQuotasPropertyName] = value;
            }
        }
        /// <summary>
        /// Same range and Int32.MaxValue default as ReaderQuotas; only negative values fail
        /// validation.
        /// </summary>
        [IntegerValidator(MinValue = 0, MaxValue = Int32.MaxValue)]
        [ConfigurationProperty(MaxArrayLengthPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2147483647)]
        [Description("The MaxArrayLength.")]
        public int MaxArrayLength
        {
            get
            {
                return ((int)(base[WCFConfigurationElement.MaxArrayLengthPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.MaxArrayLengthPropertyName] = value;
            }
        }

        /// <summary>
        /// Same range and default as the other limits: 0 through Int32.MaxValue.
        /// </summary>
        [Description("The MaxBytesPerRead.")]
        [IntegerValidator(MinValue = 0, MaxValue = Int32.MaxValue)]
        [ConfigurationProperty(MaxBytesPerReadPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2147483647)]
        public int MaxBytesPerRead
        {
            get
            {
                return ((int)(base[WCFConfigurationElement.MaxBytesPerReadPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.MaxBytesPerReadPropertyName] = value;
            }
        }

        /// <summary>
        /// Same range and default as the other limits: 0 through Int32.MaxValue.
        /// </summary>
        [ConfigurationProperty(MaxDepthPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2147483647)]
        [Description("The MaxDepth.")]
        [IntegerValidator(MinValue = 0, MaxValue = Int32.MaxValue)]
        public int MaxDepth
        {
            get
            {
                return ((int)(base[WCFConfigurationElement.MaxDepthPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.MaxDepthPropertyName] = value;
            }
        }

        /// <summary>
        /// Same range and default as the other limits: 0 through Int32.MaxValue.
        /// </summary>
        [ConfigurationProperty(MaxNameTableCharCountPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2147483647  )]
        [Description("The MaxNameTableCharCount.")]
        [IntegerValidator(MinValue = 0, MaxValue = Int32.MaxValue)]
        public int MaxNameTableCharCount
        {
            get
            {
                return ((int)(base[WCFConfigurationElement.MaxNameTableCharCountPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.MaxNameTableCharCountPropertyName] = value;
            }
        }

        /// <summary>
        /// Same range and default as the other limits: 0 through Int32.MaxValue.
        /// </summary>
        [IntegerValidator(MinValue = 0, MaxValue = Int32.MaxValue)]
        [ConfigurationProperty(MaxStringContentLengthPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2147483647)]
        [Description("The MaxStringContentLength.")]
        public int MaxStringContentLength
        {
            get
            {
                return ((int)(base[WCFConfigurationElement.MaxStringContentLengthPropertyName]));
            }
            set
            {
                base[WCFConfigurationElement.MaxStringContentLengthPropertyName] = value;
            }
        }
    }
}

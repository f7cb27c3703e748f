/*
 * Reads one optional boolean, composeService, through the ConfigurationSection indexer, which
 * yields false when the configuration omits it.
 */
using System.Configuration;

namespace Ixtera.GARVEREN.Wcf.Configuration
{
    /// <summary>
    /// WCF service configuration.
    /// </summary>
    public class WcfServiceConfiguration : ConfigurationSection
    {
        /// <summary>
        /// If a service has to be auto-composed or not.
        /// </summary>
        [ConfigurationProperty("composeService", DefaultValue = false, IsRequired = false)]
        public bool ComposeService
        {
            // The direct cast works because the declared default keeps the stored value a bool
            // even when the attribute is absent.
            get { return (bool)this["composeService"]; }
            set { this["composeService"] = value; }
        }
    }
}

/*
 * Reads the application's configuration file: appSettings values, the contracts of the WCF client
 * endpoints (system.serviceModel/client) and the wcfServiceConfiguration section of a service host.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Ixtera.GARVEREN.Wcf;
using Ixtera.GARVEREN.Wcf.Configuration;

namespace Ixtera.GARVEREN.Configuration
{
    public static class AppConfigReader
    {
        /// <summary>
        /// The value of an appSettings key, or null when the key is missing.
        /// </summary>
        public static string GetAppSettingValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// The contract type names (as Type.ToString gives them) of all client endpoints in the
        /// configuration; the service factory gets proxies for these and parts for everything else.
        /// </summary>
        public static IList<string> GetDefaultContracts()
        {
            WcfChannelManager.GetClientEndpoints();
            return WcfChannelManager.ChannelEndpoints.Select(endpoint => endpoint.Contract).Distinct().ToList();
        }

        /// <summary>
        /// The service host section of the given name, or null when the configuration has none.
        /// </summary>
        public static WcfServiceConfiguration GetWcfServiceConfiguration(string sectionName)
        {
            return ConfigurationManager.GetSection(sectionName) as WcfServiceConfiguration;
        }
    }

    /// <summary>
    /// One assembly of an assembly catalog in the configuration.
    /// </summary>
    public class AssemblyCatalogElement : ConfigurationElement
    {
        [ConfigurationProperty("assembly", IsRequired = true, IsKey = true)]
        public string Assembly
        {
            get { return (string)this["assembly"]; }
            set { this["assembly"] = value; }
        }
    }
}

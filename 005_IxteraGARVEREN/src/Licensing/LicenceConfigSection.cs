/*
 * Parses an XML configuration section into a section-wide protection key and a list of licence
 * entries, then answers lookups by licence name. Parsing happens once, in the constructor.
 * GetLicenceConfig searches the parsed list, and when an entry has no key of its own it falls back
 * to the section-wide key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicenceConfigSection
    {
        public LicenceConfigSection(XmlNode section)
        {
            Parse(section);
        }

        /// <summary>
        /// Stays empty when the section root has no key attribute.
        /// </summary>
        public string ProtectionFileKey { get; private set; } = "";

        private List<LicenceConfig> AppLicenceConfigs { get; set; }

        public LicenceConfig GetLicenceConfig(string licenceName)
        {
            LicenceConfig licenceConfig = null;

            if (!string.IsNullOrWhiteSpace(licenceName))
            {
                // String equality here is ordinal and case-sensitive. If several entries share a
                // name, only the first is returned.
                licenceConfig = AppLicenceConfigs.Where(p => p.LicenceName == licenceName).FirstOrDefault();

                if (licenceConfig == null)
                {
                    throw new ArgumentException(string.Format("Licence configuration for application '{0} not found", licenceName));
                }

                // The fallback is written into the cached entry itself, so later lookups and
                // anyone holding the returned object also see the section key.
                if (string.IsNullOrWhiteSpace(licenceConfig.LicKey))
                    licenceConfig.LicKey = ProtectionFileKey;
            }
            else
            {
                throw new ArgumentException("Licence name  not can not be empty.");
            }

            return licenceConfig;
        }

        private void Parse(XmlNode root)
        {
            AppLicenceConfigs = new List<LicenceConfig>();

            XmlAttribute attr = root.Attributes["key"];
            if (attr != null)
            {
                ProtectionFileKey = attr.InnerText;
            }

            foreach (XmlNode node in root.ChildNodes)
            {
                // Element names are lower-cased before comparing, so <Licence> also matches. Other
                // child nodes are ignored.
                if (node.Name.ToLower() == "licence")
                {
                    var licenceConfig = new LicenceConfig();
                    // The entry is added before its attributes are read, so an element with none
                    // of the three attributes still yields an entry whose name, file and key are
                    // null.
                    AppLicenceConfigs.Add(licenceConfig);
                    attr = node.Attributes["file"];
                    if (attr != null)
                    {
                        licenceConfig.LicFileName = attr.InnerText;
                    }

                    attr = node.Attributes["name"];
                    if (attr != null)
                    {
                        licenceConfig.LicenceName = attr.InnerText;
                    }

                    attr = node.Attributes["key"];
                    if (attr != null)
                    {
                        licenceConfig.LicKey = attr.InnerText;
                    }
                }
            }
        }
    }
}

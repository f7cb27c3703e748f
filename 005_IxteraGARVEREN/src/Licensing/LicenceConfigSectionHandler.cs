/*
 * Lets the .NET configuration system build a LicenceConfigSection from a section's XML. Create
 * ignores the parent and context arguments and returns a newly parsed section on each call.
 */
using System;
using System.Configuration;
using System.Xml;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicenceConfigSectionHandler : IConfigurationSectionHandler
    {
        #region IConfigurationSectionHandler Members

        object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
        {
            var licSection = new LicenceConfigSection(section);
            return licSection;
        }

        #endregion IConfigurationSectionHandler Members
    }
}

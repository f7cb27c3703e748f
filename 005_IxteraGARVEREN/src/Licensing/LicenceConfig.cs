/*
 * Holds one licence entry read from configuration: its name, licence file name and key.
 * LicenceConfigSection creates, fills and returns these entries.
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicenceConfig
    {
        #region properties

        public string LicenceName { get; set; }

        public string LicFileName { get; set; }

        public string LicKey { get; set; }

        #endregion properties
    }
}

/*
 * Serializable container for licence details (company, manufacturer, versions, file identifiers
 * and date, installation code, error code and text) plus a list of module entries.
 */
using System;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.Licensing
{
    [Serializable]
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicenceData
    {
        #region Constructors

        /// <summary>
        /// Modules starts as an empty list, so it is not null on a fresh instance, though the
        /// public setter can still replace it.
        /// </summary>
        public LicenceData()
        {
            Modules = new List<ModuleInfo>();
        }

        #endregion

        #region Properties

        public string Company { get; set; }

        public bool CopyProtection { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorText { get; set; }

        public DateTime FileDate { get; set; }

        public string FileId { get; set; }

        public string FileVersion { get; set; }

        public string InstalCode { get; set; }

        public string Manufacture { get; set; }

        public IEnumerable<ModuleInfo> Modules { get; set; }

        public string Version { get; set; }

        #endregion
    }
}

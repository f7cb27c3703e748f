/*
 * Describes a licence request for a module. A new instance starts with the current process's user
 * name and machine name, and callers may overwrite both.
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Serializable]
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicRequest
    {
        #region Constructors

        public LicRequest()
        {
            UserName = Environment.UserName;
            PCName = Environment.MachineName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Joined with no separator, so user "ab" on PC "c" and user "a" on PC "bc" both give
        /// "abc".
        /// </summary>
        public string FloatingModuleEntryName { get { return UserName + PCName; } }

        public string LicenceName { get; set; }

        public string ModuleEntryName { get; set; }

        public string ModuleId { get; set; }

        public string PCName { get; set; }

        public string UserName { get; set; }

        #endregion
    }
}

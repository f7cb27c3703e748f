/*
 * Pairs a module with the kind of change (add, remove or update) that LicenceMigrationContext
 * recorded for it.
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicenceMigrationItem
    {
        #region Properties

        public LicenceMigrationItemType LicenceMigrationType { get; set; }

        public ModuleInfo ModuleInfo { get; set; }

        #endregion
    }
}

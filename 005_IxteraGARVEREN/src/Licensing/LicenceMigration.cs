/*
 * Base class for one licence migration step. A subclass supplies a version and a Migrate method
 * that records its module changes on a LicenceMigrationContext.
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public abstract class LicenceMigration
    {
        #region Properties

        /// <summary>
        /// Returns the current migration version, must be unique.
        /// </summary>
        public abstract Version MigrationVersion { get; }

        #endregion

        #region Methods

        public abstract void Migrate(LicenceMigrationContext context);

        #endregion

        #region Protected

        protected LicenceMigration()
        {
        }

        #endregion

        #region Virtual

        /// <summary>
        /// These virtual members default to false, false and an empty name, so a subclass overrides
        /// only the ones it needs.
        /// </summary>
        public virtual bool CleanupCoreModule
        {
            get { return false; }
        }

        public virtual bool IsCurrentLicenceDataRequired
        {
            get { return false; }
        }

        public virtual string LicenceName
        {
            get { return string.Empty; }
        }

        #endregion
    }
}

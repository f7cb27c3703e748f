/*
 * Collects the module changes a migration asks for, as a list of add, remove and update items,
 * next to read-only views of the current licence state. Migrations call AddModule, RemoveModule
 * and UpdateModule. The recorded items come back in insertion order through LicenceMigrationItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicenceMigrationContext
    {
        #region Properties

        public LicenceData CurrentLicence { get; internal set; }

        public bool IsDemo { get; internal set; }

        public bool IsUnlocked { get; internal set; }

        /// <summary>
        /// Yields from the private list through an iterator, so callers cannot cast the result back
        /// to the list and change it. Adding items while this is being enumerated makes the list's
        /// enumerator throw.
        /// </summary>
        public IEnumerable<LicenceMigrationItem> LicenceMigrationItems
        {
            get
            {
                foreach (var item in licenceMigrationItems)
                    yield return item;
            }
        }

        #endregion

        #region Methods

        public void AddModule(ModuleInfo moduleInfo)
        {
            CheckModuleInfo(moduleInfo);

            // A second Add for the same module id is skipped. An Add and a Remove for the same id
            // can both be recorded. For example, AddModule(A) called twice leaves one item.
            if (!licenceMigrationItems.Any(item => item.LicenceMigrationType == LicenceMigrationItemType.Add && item.ModuleInfo.ModuleId == moduleInfo.ModuleId))
            {
                licenceMigrationItems.Add(new LicenceMigrationItem
                {
                    ModuleInfo = moduleInfo,
                    LicenceMigrationType = LicenceMigrationItemType.Add
                });
            }
        }

        public void RemoveModule(string moduleId)
        {
            if (string.IsNullOrEmpty(moduleId))
            {
                throw new ArgumentException("the module id can't be null");
            }

            // The duplicate check looks only at Remove items, so removing a module that was added
            // or updated earlier keeps both entries.
            if (!licenceMigrationItems.Any(item => item.LicenceMigrationType == LicenceMigrationItemType.Remove && item.ModuleInfo.ModuleId == moduleId))
            {
                // A Remove item carries only the id, wrapped in a new ModuleInfo.
                var moduleInfo = new ModuleInfo(moduleId);
                licenceMigrationItems.Add(new LicenceMigrationItem
                {
                    ModuleInfo = moduleInfo,
                    LicenceMigrationType = LicenceMigrationItemType.Remove
                });
            }
        }

        public void UpdateModule(ModuleInfo moduleInfo)
        {
            CheckModuleInfo(moduleInfo);

            // There is no duplicate check here: each call appends an Update item, even for the
            // same module.
            licenceMigrationItems.Add(new LicenceMigrationItem
            {
                ModuleInfo = moduleInfo,
                LicenceMigrationType = LicenceMigrationItemType.Update
            });
        }

        #endregion

        #region Private

        readonly List<LicenceMigrationItem> licenceMigrationItems = new List<LicenceMigrationItem>();


        /// <summary>
        /// Shared by AddModule and UpdateModule. It rejects null info and a null or empty ModuleId
        /// before anything is recorded.
        /// </summary>
        private void CheckModuleInfo(ModuleInfo moduleInfo)
        {
            if (moduleInfo == null)
            {
                throw new ArgumentException("the moduleInfo can't be null");
            }

            if (string.IsNullOrEmpty(moduleInfo.ModuleId))
            {
                throw new ArgumentException("the module id can't be null");
            }
        }

        #endregion
    }
}

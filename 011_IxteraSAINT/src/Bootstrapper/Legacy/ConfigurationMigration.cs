/*
 * Picks one legacy migration by comparing the running bundle's upgrade code against fixed GUIDs.
 * The MfcsGuid case runs MfcsMigration against the engine's variables, and the other matches run
 * BasicMigration with their own folder and settings file names. An unmatched code migrates
 * nothing.
 */
using System;

namespace Ixtera.SAINT.Bootstrapper.Legacy
{
    class ConfigurationMigration
    {
        /// <summary>
        /// Each GUID is compared only with the upgrade code from BootstrapperApplicationData, and
        /// the else-if chain lets at most one branch run for a given code.
        /// </summary>
        private readonly Guid AriumSuiteGuid = new Guid("C821E1E9-27F6-4112-B3D0-D6E48E8CDAA4");
        private readonly Guid LicManagerGuid = new Guid("ED678588-6CCE-4538-8CA2-4AE6DD62C01D");
        private readonly Guid MFCS3OPCHDAGuid = new Guid("0C9BF629-841F-4880-AC82-9F9146438696");
        private readonly Guid MfcsGuid = new Guid("7EF00C65-D543-4F07-B09E-3291F360A020");
        private readonly Guid OPCHDASDKGuid = new Guid("499F26D2-0C5A-45F4-9F83-64EE7EA749BB");
        private readonly Guid PowertoolsSDKGuid = new Guid("174B184D-2312-4B0B-ACA1-5E8B173ABB18");

        internal void Migrate(IBootstrapper bootstrapper)
        {
            var code = bootstrapper.BootstrapperApplicationData.UpgradeCode;
            var engine = bootstrapper.Engine;

            if (code.Equals(MfcsGuid))
            {
                // Mfcs
                new MfcsMigration()
                    .Migrate(engine);
            }
            else if (code.Equals(PowertoolsSDKGuid))
            {
                new BasicMigration("Ixtera", "Powertools", "Settings.xml")
                    .Migrate(bootstrapper);
            }
            else if (code.Equals(LicManagerGuid))
            {
                // PowertoolsSDKGuid and LicManagerGuid both read the same
                // Ixtera\Powertools\Settings.xml. Whichever runs first renames the file, so the
                // other later finds nothing to import.
                new BasicMigration("Ixtera", "Powertools", "Settings.xml")
                    .Migrate(bootstrapper);
            }
            else if (code.Equals(OPCHDASDKGuid))
            {
                new BasicMigration("Ixtera", "OpcHdaServerSdk", "Settings.xml")
                    .Migrate(bootstrapper);
            }
            else if (code.Equals(MFCS3OPCHDAGuid))
            {
                new BasicMigration("Ixtera", "Mfcs3HdaData", "Settings.xml")
                    .Migrate(bootstrapper);
            }
            else if (code.Equals(AriumSuiteGuid))
            {
                new BasicMigration("Ixtera", "Arium Suite", "ariumSettings.xml")
                    .Migrate(bootstrapper);
            }
        }
    }
}

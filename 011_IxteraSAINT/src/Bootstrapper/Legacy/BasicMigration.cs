/*
 * Imports an install folder saved by an older installer. It reads an XML settings file from a
 * company and application folder under the common application data folder, deserializes it as
 * WixPersistedSettings, and writes its InstallFolder into the bootstrapper's string variables. It
 * then renames the file so the import runs only once. A missing folder or file ends the call with
 * no change, and any exception inside the method is caught and discarded, so Migrate does not
 * throw to its caller.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Ixtera.SAINT.Bootstrapper.Legacy
{
    class BasicMigration
    {


        public BasicMigration(string companyFolderName, string applicationFolderName, string settingsFileName)
        {
            this.companyFolderName = companyFolderName;
            this.applicationFolderName = applicationFolderName;
            this.settingsFileName = settingsFileName;
        }

        private readonly string applicationFolderName;

        private readonly string companyFolderName;

        private readonly string settingsFileName;

        /// <summary>
        /// Migrates legacy installation data.
        /// </summary>
        /// <param name="bootstrapper"></param>
        internal void Migrate(IBootstrapper bootstrapper)
        {
            //migrate the install folder from a normal application to SAINT
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(WixPersistedSettings));

                var wixPersistedSettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), companyFolderName, applicationFolderName);

                //no legacy data to migrate
                if (!Directory.Exists(wixPersistedSettingsPath))
                {
                    return;
                }

                var filePath = Path.Combine(wixPersistedSettingsPath, settingsFileName);

                //no file can be found
                if (!File.Exists(filePath))
                {
                    return;
                }

                using (var fileStream = File.OpenRead(filePath))
                {
                    var result = (WixPersistedSettings)serializer.Deserialize(fileStream);
                    result.Restore(bootstrapper);
                }

                //rename file so future import will not happen
                File.Move(filePath, Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath)) +
                    ".obsolete" + Path.GetExtension(filePath));
            }
            catch
            {
            }

        }

    }

    public class WixPersistedSettings
    {
        /// <summary>
        /// Installation Folder.
        /// </summary>
        public string InstallFolder { get; set; }

        /// <summary>
        /// Restore InstallFolder-Value.
        /// </summary>
        public void Restore(IBootstrapper bootstrapperApplication)
        {
            // Assigns the value read from the file without checking it, so an empty or absent
            // element is passed on unchanged.
            bootstrapperApplication.Engine.StringVariables["InstallFolder"] = InstallFolder;
        }
    }
}

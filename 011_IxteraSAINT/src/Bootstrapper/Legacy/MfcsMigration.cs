/*
 * Imports database and install settings left by an older installer. It deserializes MfcsSettings
 * from a fixed file under the common application data folder, lets Restore write the values into
 * the variables provider, and renames the file with an .obsolete marker so it is read only once.
 * Restore marks the install as client/server, copies SqlInstance and InstallFolder, and builds
 * SqlConnectionString from the saved server, instance and credentials. A missing folder or file
 * returns early, and any exception is caught and discarded.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Ixtera.SAINT.Bootstrapper.Engine;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;

namespace Ixtera.SAINT.Bootstrapper.Legacy
{
    class MfcsMigration
    {
        private const string DefaultCompanyFolderName = "Ixtera";
        private const string DefaultApplicationFolderName = "BioPAT_MFCS";
        private const string DefaultSettingsFileName = "MfcsSettings.xml";

        /// <summary>
        /// Migrates legacy SAINT Network install data.
        /// </summary>
        /// <param name="provider"></param>
        internal void Migrate(IVariablesProvider provider)
        {
            //migrate database information from a normal application to SAINT

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MfcsSettings));

                var wixPersistedSettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DefaultCompanyFolderName, DefaultApplicationFolderName);

                //no legacy data to migrate
                if (!Directory.Exists(wixPersistedSettingsPath))
                {
                    return;
                }

                var filePath = Path.Combine(wixPersistedSettingsPath, DefaultSettingsFileName);

                //no file can be found
                if (!File.Exists(filePath))
                {
                    return;
                }

                using (var fileStream = File.OpenRead(filePath))
                {
                    var result = (MfcsSettings)serializer.Deserialize(fileStream);
                    result.Restore(provider);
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

    public class MfcsSettings
    {
        public string InstallFolder { get; set; }

        public string SqlInstance { get; set; }

        public string SqlPassword { get; set; }

        public string SqlServerName { get; set; }

        public string SqlUser { get; set; }

        public void Restore(IVariablesProvider provider)
        {
            // nameof yields the literal "ClientServer", so the variable holds the enum member's
            // name, not its numeric value.
            provider.StringVariables["SaintInternalInstallType"] = nameof(InstallType.ClientServer);

            provider.StringVariables["SqlInstance"] = SqlInstance;

            provider.StringVariables["InstallFolder"] = InstallFolder;

            // An empty or missing server name falls back to ".", and the instance is appended
            // after a backslash. For example, an empty server with instance SQLEXPRESS gives
            // DataSource .\SQLEXPRESS, while an empty instance leaves just the server name.
            var server = string.IsNullOrEmpty(SqlServerName) ? "." : SqlServerName;

            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder
            {
                DataSource = string.IsNullOrEmpty(SqlInstance) ? server : server + "\\" + SqlInstance,
                Pooling = true,
                MultipleActiveResultSets = true
            };

            // A saved user name switches to SQL authentication, with the stored password passed
            // through Crypting.Decrypt. Without a user name, integrated Windows security is used
            // and the stored password is not read.
            if (!string.IsNullOrEmpty(SqlUser)) // sql authentication use
            {
                builder.UserID = SqlUser;
                builder.Password = Crypting.Decrypt(SqlPassword);
            }
            else // windows authentication use
            {
                builder.IntegratedSecurity = true;
            }

            provider.StringVariables["SqlConnectionString"] = builder.ConnectionString;
        }
    }
}

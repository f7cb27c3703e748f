/*
 * Writes the install folder chosen in the WiX Burn engine to an XML file under the machine-wide
 * application data folder when the product is installed, upgraded or modified, and removes that
 * file on uninstall. ReadConfiguration must run first, because it fills the company folder,
 * application folder, file name and engine variable name that both SaveSettings and DeleteSettings
 * build their paths from. On activation the step acts on the shell's InstallCommand and then calls
 * MoveNext without waiting for the user. WixPersistedSettings is the serialized shape: it copies
 * the named engine string variable into InstallFolder, and Restore writes that value back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    /// <summary>
    /// ViewModel of the save settings step of the mask sequence.
    /// </summary>
    [Export(typeof (IDialogMaskViewModel))]
    public class SaveSettingsViewModel : PassThroughDialogMaskBase
    {
        private string applicationFolder;
        private readonly BootstrapperApplication bootstrapperApplication;
        private string companyFolder;
        private string installFolderVariable;
        private readonly List<GARVERENCommand> maskCommands;
        private string settingsFile;
        private readonly ShellViewModel shellViewModel;

        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        [ImportingConstructor]
        public SaveSettingsViewModel(BootstrapperApplication bootstrapperApplication, ShellViewModel shellViewModel)
            : base("Default.SaveSettings", "Next")
        {
            this.bootstrapperApplication = bootstrapperApplication;
            this.shellViewModel = shellViewModel;

            // Left empty and never filled here, so the step offers the user no commands.
            this.maskCommands = new List<GARVERENCommand>();
        }

        /// <summary>
        /// Gets a collection of commands provided by the view model to achieve the required user actions on the mask.
        /// </summary>
        public override ICollection<GARVERENCommand> MaskCommands
        {
            get { return this.maskCommands; }
        }

        /// <summary>
        /// Gets called by the system when the mask is activated.
        /// </summary>
        public override void OnDialogMaskActivated()
        {
            // Any other InstallCommand value neither saves nor deletes, but the step still reaches
            // MoveNext below.
            switch (this.shellViewModel.InstallCommand)
            {
                case InstallCommand.Install:
                case InstallCommand.Upgrade:
                case InstallCommand.Modify:
                    this.SaveSettings();
                    break;
                case InstallCommand.Uninstall:
                    this.DeleteSettings();
                    break;
            }

            this.MoveNext();
        }

        /// <summary>
        /// Invoked by the outer wizard to initialize the <see cref="SaveSettingsViewModel"/> from the mask configuration.
        /// </summary>
        public override void ReadConfiguration(string configuration)
        {
            base.ReadConfiguration(configuration);

            // Entries are key/value tuples. When a key appears twice, FirstOrDefault keeps the
            // first one, and a missing key yields null.
            var maskConfig = GetActualConfiguration(configuration).ToList();

            var companyFolderTuple = maskConfig.FirstOrDefault(kv => kv.Item1 == "CompanyFolder");
            var applicationFolderTuple = maskConfig.FirstOrDefault(kv => kv.Item1 == "ApplicationFolder");
            var settingsFileTuple = maskConfig.FirstOrDefault(kv => kv.Item1 == "SettingsFile");
            var installFolderVariableTuple = maskConfig.FirstOrDefault(kv => kv.Item1 == "InstallFolderVariable");

            // The checks run in this order, and the first missing or blank value throws. The
            // fields are assigned only after all four pass, so a failed call leaves any earlier
            // values in place.
            if ((companyFolderTuple == null) || String.IsNullOrWhiteSpace(companyFolderTuple.Item2))
            {
                throw new InvalidOperationException("The configuration does not include the required companyFolder.");
            }
            if ((applicationFolderTuple == null) || String.IsNullOrWhiteSpace(applicationFolderTuple.Item2))
            {
                throw new InvalidOperationException("The configuration does not include the required applicationFolder.");
            }
            if ((settingsFileTuple == null) || String.IsNullOrWhiteSpace(settingsFileTuple.Item2))
            {
                throw new InvalidOperationException("The configuration does not include the required settingsFile.");
            }
            if ((installFolderVariableTuple == null) || String.IsNullOrWhiteSpace(installFolderVariableTuple.Item2))
            {
                throw new InvalidOperationException(
                    "The configuration does not include the required installFolderVariable.");
            }

            this.companyFolder = companyFolderTuple.Item2;
            this.applicationFolder = applicationFolderTuple.Item2;
            this.settingsFile = settingsFileTuple.Item2;
            this.installFolderVariable = installFolderVariableTuple.Item2;
        }

        /// <summary>
        /// Counts files in all subfolders. A folder that holds only empty subfolders counts as
        /// empty and is removed together with them by the recursive delete. A folder with any file
        /// anywhere below it is kept.
        /// </summary>
        private static void DeleteEmptyFolder(string folder)
        {
            bool empty = !Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories).Any();

            if (empty)
            {
                Directory.Delete(folder, true);
            }
        }

        private void DeleteSettings()
        {
            // Builds the same location that SaveSettings writes to, for example
            // CommonApplicationData\CompanyFolder\ApplicationFolder\SettingsFile, from the
            // configured names.
            string companyFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                this.companyFolder);

            string applicationFolderPath = Path.Combine(companyFolderPath, this.applicationFolder);

            // When the folder or the file is missing there is nothing to clean, and any empty
            // folders are then left untouched.
            if (!Directory.Exists(applicationFolderPath))
            {
                return;
            }

            string settingsFilePath = Path.Combine(applicationFolderPath, this.settingsFile);

            if (!File.Exists(settingsFilePath))
            {
                return;
            }

            File.Delete(settingsFilePath);

            // The application folder goes first, so the company folder can be found empty
            // afterwards when this product's folder was its only content.
            DeleteEmptyFolder(applicationFolderPath);
            DeleteEmptyFolder(companyFolderPath);
        }

        private void SaveSettings()
        {
            var serializer = new XmlSerializer(typeof (WixPersistedSettings));

            // Path.Combine joins the three parts. A configured name that is a rooted path would
            // replace the parts before it.
            string fullfolderpath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                this.companyFolder,
                this.applicationFolder);

            // CreateDirectory also creates the company folder when it does not exist yet.
            if (!Directory.Exists(fullfolderpath))
            {
                Directory.CreateDirectory(fullfolderpath);
            }

            string filename = Path.Combine(fullfolderpath, this.settingsFile);

            // File.Create truncates an existing settings file, so each run replaces the previous
            // content. The using block closes the stream even when serialization throws.
            using (var fileStream = File.Create(filename))
            {
                serializer.Serialize(fileStream, new WixPersistedSettings(this.bootstrapperApplication, this.installFolderVariable));
            }
        }
    }

    /// <summary>
    /// Provides persisted settings for WiX extension..
    /// </summary>
    public class WixPersistedSettings
    {
        /// <summary>
        /// Instantiates a serializable instance of this class.
        /// </summary>
        public WixPersistedSettings()
        {
        }

        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        /// <param name="bootstrapperApplication">Wix bootstrapper application.</param>
        /// <param name="installFolderVariable">Variable name of the upgrade folder.</param>
        public WixPersistedSettings(BootstrapperApplication bootstrapperApplication,
                                    string installFolderVariable)
        {
            // Reads the named Burn string variable at construction, so the file holds the folder
            // as it stands when SaveSettings runs.
            this.InstallFolder = bootstrapperApplication.Engine.StringVariables[installFolderVariable];
        }

        /// <summary>
        /// Gets or sets the install folder.
        /// </summary>
        /// <value>The install folder.</value>
        public string InstallFolder { get; set; }

        /// <summary>
        /// Restores the persisted settings.
        /// </summary>
        /// <param name="bootstrapperApplication">Wix bootstrapper application.</param>
        /// <param name="installFolderVariable">Variable name of the upgrade folder.</param>
        public void Restore(BootstrapperApplication bootstrapperApplication,
                            string installFolderVariable)
        {
            // Writes InstallFolder back into the named engine variable, the reverse of the
            // constructor's read.
            bootstrapperApplication.Engine.StringVariables[installFolderVariable] = this.InstallFolder;
        }
    }
}

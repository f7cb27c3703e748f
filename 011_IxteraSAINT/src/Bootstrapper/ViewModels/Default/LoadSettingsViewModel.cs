/*
 * Restores settings saved by an earlier installation as soon as this mask is shown, then moves on
 * to the next mask without waiting for the user. ReadConfiguration must run first. It stores the
 * company folder, application folder, settings file name and install folder variable name that
 * LoadSettings later combines into a path under the common application data folder. If that folder
 * or file does not exist, nothing is restored and the transition still happens. If the file
 * exists, it is deserialized as XML into WixPersistedSettings, whose Restore receives the
 * bootstrapper application and the install folder variable name.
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
    /// Handles the <see cref="WixPersistedSettings"/> stored from the last install of a product by reading them and applying the values
    /// contained in the <see cref="WixPersistedSettings"/> to the bootstrap application, where possible.
    /// </summary>
    [Export(typeof(IDialogMaskViewModel))]
    public class LoadSettingsViewModel : DialogMaskBase
    {
        #region Fields

        /// <summary>
        /// The four string fields stay null until ReadConfiguration succeeds, and after that all of
        /// them hold non-blank values.
        /// </summary>
        private string applicationFolder;
        private readonly BootstrapperApplication bootstrapperApplication;
        private string companyFolder;
        private string installFolderVariable;
        /// <summary>
        /// Nothing is ever added here, so the mask offers no commands; it leaves by itself when it
        /// is activated.
        /// </summary>
        private ICollection<GARVERENCommand> maskCommands;
        private string settingsFile;

        #endregion
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadSettingsViewModel" /> class.
        /// </summary>
        /// <param name="bootstrapperApplication">The bootstrapper application.</param>
        [ImportingConstructor]
        public LoadSettingsViewModel(BootstrapperApplication bootstrapperApplication)
            : base("Default.LoadSettings")
        {
            this.bootstrapperApplication = bootstrapperApplication;
            this.maskCommands = new List<GARVERENCommand>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Commands displayed on the mask.
        /// </summary>
        public override ICollection<GARVERENCommand> MaskCommands
        {
            get
            {
                return this.maskCommands;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Performs the <see cref="IDialogMaskViewModel" />'s activation after it has been set to the current <see cref="IDialogMaskViewModel" /> by the <see cref="IDialogMaskRouter" />.
        /// <para/>
        /// Derived classes can override this method, however the base class should be called to keep consistency of the mask transition behavior.
        /// </summary>
        public override void OnDialogMaskActivated()
        {
            // Loading comes before the transition request, so an exception from reading or
            // deserializing the file ends this method and "Next" is not requested.
            this.LoadSettings();

            this.RequestMaskTransition("Next");
        }

        /// <summary>
        /// Reads the configuration of the <see cref="IDialogMaskViewModel" />.
        /// The expected values are: CompanyFolder, ApplicationFolder, SettingsFile
        /// and InstallFolderVariable.
        /// </summary>
        /// <param name="configuration">The raw serialized configuration.</param>
        public override void ReadConfiguration(string configuration)
        {
            // Each entry is a pair whose Item1 is the key and Item2 the value; the list is
            // materialized once so the four lookups below don't enumerate the configuration again.
            var actualConfiguration = this.GetActualConfiguration(configuration).ToList();

            // FirstOrDefault yields null when a key is absent, and with duplicate keys only the
            // first entry counts; keys are compared case-sensitively, so "companyfolder" does not
            // match.
            var companyFolderConfiguration = actualConfiguration.FirstOrDefault(kv => kv.Item1 == "CompanyFolder");
            var applicationFolderConfiguration = actualConfiguration.FirstOrDefault(kv => kv.Item1 == "ApplicationFolder");
            var settingsFileConfiguration = actualConfiguration.FirstOrDefault(kv => kv.Item1 == "SettingsFile");
            var installFolderVariableConfiguration = actualConfiguration.FirstOrDefault(kv => kv.Item1 == "InstallFolderVariable");

            // A key that is missing, empty or only whitespace fails the whole configuration. The
            // checks run in this order, so the first missing value is the one reported, and no
            // field is assigned unless all four pass.
            if (companyFolderConfiguration == null || String.IsNullOrWhiteSpace(companyFolderConfiguration.Item2))
            {
                throw new InvalidOperationException("The configuration does not include the required companyFolder.");
            }
            if (applicationFolderConfiguration == null || String.IsNullOrWhiteSpace(applicationFolderConfiguration.Item2))
            {
                throw new InvalidOperationException("The configuration does not include the required applicationFolder.");
            }
            if (settingsFileConfiguration == null || String.IsNullOrWhiteSpace(settingsFileConfiguration.Item2))
            {
                throw new InvalidOperationException("The configuration does not include the required settingsFile.");
            }
            if (installFolderVariableConfiguration == null || String.IsNullOrWhiteSpace(installFolderVariableConfiguration.Item2))
            {
                throw new InvalidOperationException("The configuration does not include the required installFolderVariable.");
            }

            this.companyFolder = companyFolderConfiguration.Item2;
            this.applicationFolder = applicationFolderConfiguration.Item2;
            this.settingsFile = settingsFileConfiguration.Item2;
            this.installFolderVariable = installFolderVariableConfiguration.Item2;
        }

        /// <summary>
        /// Needs ReadConfiguration to have run; a null folder or file name here makes Path.Combine
        /// throw an ArgumentNullException.
        /// </summary>
        private void LoadSettings()
        {
            var serializer = new XmlSerializer(typeof(WixPersistedSettings));
            // With CompanyFolder "Company" and ApplicationFolder "App", this gives the common
            // application data folder followed by Company\App, for example
            // C:\ProgramData\Company\App on a typical system.
            var settingsDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), this.companyFolder, this.applicationFolder);
            // A missing folder, like a missing file below, is not an error: the method returns
            // without restoring anything, and OnDialogMaskActivated still requests "Next".
            if (!Directory.Exists(settingsDirectory))
            {
                return;
            }

            var settingsFilePath = Path.Combine(settingsDirectory, this.settingsFile);
            if (!File.Exists(settingsFilePath))
            {
                return;
            }

            // The stream stays open only for deserialization and Restore, and the using block
            // closes it even when either throws. A file that is not a valid WixPersistedSettings
            // document makes Deserialize throw an InvalidOperationException.
            using (var fileStream = File.OpenRead(settingsFilePath))
            {
                var persistedSettings = (WixPersistedSettings)serializer.Deserialize(fileStream);
                persistedSettings.Restore(this.bootstrapperApplication, this.installFolderVariable);
            }
        }

        #endregion
    }
}

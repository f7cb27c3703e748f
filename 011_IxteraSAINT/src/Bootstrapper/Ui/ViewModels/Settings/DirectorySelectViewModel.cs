/*
 * Backs the install-folder settings page. The folder defaults to the engine's InstallFolder
 * variable, or else Program Files plus the bundle title, and can be picked in a folder browser. It
 * is valid only as a rooted path on an existing local root, and Save writes it back to the
 * InstallFolder variable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings
{
    internal class DirectorySelectViewModel : DataErrorPageViewModel, ISaintSettingComponent
    {
        private readonly string defaultFolder;

        public DirectorySelectViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper) :
            base(wizard, bootstrapper)
        {
            // Falls back only when the variable is null, e.g. to "C:\Program Files" plus the
            // bundle title.
            defaultFolder = Bootstrapper.Engine.DefaultStringVariables["InstallFolder"] ??
                   Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Bootstrapper.BootstrapperApplicationData.Title);
            DirectorySelect = new DelegateCommand(ExecuteDirectorySelect);
            RestoreDefaults();
        }

        public DelegateCommand DirectorySelect { get; }

        public string InstallFolder
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        bool ISaintSettingComponent.IsVisible
        {
            get { return IsVisible; }
        }

        public bool Save()
        {
            SetWixVariableValue("InstallFolder", InstallFolder);
            return true;
        }

        public void RestoreDefaults()
        {
            InstallFolder = defaultFolder;
        }

        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands"), SuppressMessage("Microsoft.Security", "CA2103:ReviewImperativeSecurity")]
        private void ExecuteDirectorySelect()
        {
            // The dialog opens at the current folder if it exists, otherwise at Program Files.
            using (var dlg = new FolderBrowserDialog
            {
                SelectedPath = Directory.Exists(InstallFolder) ? InstallFolder : Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
            })
            {
                var result = dlg.ShowDialog();
                // Cancelling leaves the current folder unchanged.
                if (result != DialogResult.OK) return;
                InstallFolder = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Requires a rooted path whose root exists and does not start with a backslash. This
        /// rejects UNC paths such as "\\host\share" and drive-less roots such as "\folder".
        /// Exceptions from malformed paths leave the result false.
        /// </summary>
        protected override bool OnValidate()
        {
            var isValid = false;

            try
            {
                isValid = System.IO.Path.IsPathRooted(InstallFolder);
                if (isValid)
                {
                    var pathRoot = System.IO.Path.GetPathRoot(InstallFolder);
                    isValid = Directory.Exists(pathRoot) && !pathRoot.StartsWith(@"\");
                }
            }
            catch (Exception)
            {
                //  Simply use general error message below
            }
            if (!isValid)
            {
                // An empty folder gets the "required" message; anything else gets the "not valid"
                // message with the path inserted.
                Error = string.IsNullOrEmpty(InstallFolder) ? Resources.Resources.PathRequired : string.Format(Resources.Resources.PathNotValid, InstallFolder);
            }
            else
            {
                Error = null;
            }
            return isValid;
        }

        protected override string OnValidate(string propertyName)
        {
            // Reuses the Error set by the parameterless OnValidate, and reports it only for
            // InstallFolder.
            return propertyName != "InstallFolder" ? string.Empty : Error;
        }
    }
}

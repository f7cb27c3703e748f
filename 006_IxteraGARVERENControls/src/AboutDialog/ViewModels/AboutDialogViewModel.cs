/*
 * Backs the about dialog. At construction it gathers the visible modules and builds the help,
 * website and install-folder commands, and the caller then sets AboutDialogArgs to supply the
 * product details. The commands and internal methods read those args and the module list, pass the
 * enabled modules to the content formatter for clipboard and e-mail text, and hand program,
 * folder, URL and mailto targets to the process starter. Set AboutDialogArgs before
 * ButtonDescriptions is first read, because that list is built only once.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;

    using global::Microsoft.Win32;

    using Ixtera.GARVEREN.Commands;
    using Ixtera.GARVEREN.Controls.AboutDialog.Interfaces;
    using Ixtera.GARVEREN.Externals;
    using Ixtera.GARVEREN.Infrastructure;
    using Ixtera.GARVEREN.Modularity;

    using DelegateCommand = Ixtera.GARVEREN.Commands.DelegateCommand;

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AboutDialogViewModel : NotificationObject
    {
        private DelegateCommand activate;

        private ObservableCollection<IAboutDialogButtonDescription> buttonDescriptions;

        /// <summary>
        /// The content formatter
        /// </summary>
        private readonly IContentFormatter contentFormatter;

        /// <summary>
        /// The process starter
        /// </summary>
        private readonly IProcessStarter processStarter;

        /// <summary>
        /// Commands are only wired up here. Their can-execute predicates read AboutDialogArgs when
        /// they are evaluated, so the args may be set after construction.
        /// </summary>
        [ImportingConstructor]
        public AboutDialogViewModel(
            IModuleLocator moduleLocator,
            IContentFormatter contentFormatter,
            IProcessStarter processStarter)
        {
            this.contentFormatter = contentFormatter;
            this.processStarter = processStarter;
            InitializeCommands();
            // Keeps only modules whose Properties include the Visible flag. Disabled modules stay
            // in the list and are dropped only from the clipboard and e-mail text.
            this.Modules = moduleLocator.GetModules(it => it.Properties.HasFlag(ModuleProperties.Visible)).ToList();
        }

        public AboutDialogArgs AboutDialogArgs { get; set; }

        public DelegateCommand Activate
        {
            get
            {
                return this.activate;
            }

            internal set
            {
                this.activate = value;
                // Raises change notification so that bindings pick up a replaced command.
                this.RaisePropertyChanged("Activate");
            }
        }

        public IEnumerable<IAboutDialogButtonDescription> ButtonDescriptions
        {
            get
            {
                // Built on first read only, so later changes to AboutDialogArgs do not rebuild it.
                // Missing args give an empty collection.
                if (this.buttonDescriptions == null)
                {
                    this.buttonDescriptions =
                        new ObservableCollection<IAboutDialogButtonDescription>(
                            this.AboutDialogArgs?.GetButtonDescriptions() ?? Enumerable.Empty<IAboutDialogButtonDescription>());
                }

                return this.buttonDescriptions;
            }
        }

        public bool IsHelpVisible
        {
            get
            {
                // Recomputed on every read, and true only when AboutDialogArgs and its ShowHelp
                // callback are both set.
                return this.CanShowHelp();
            }
        }

        public List<IModule> Modules { get; set; }

        public DelegateCommand NavigateToInstallDir { get; private set; }

        public DelegateCommand NavigateToWebsite { get; private set; }

        public DelegateCommand ShowHelp { get; private set; }

        internal string GetClipboardText()
        {
            // Passes only the enabled modules. For example, three visible modules with one
            // disabled give the formatter a list of two.
            return this.contentFormatter.GetClipboardText(
                this.AboutDialogArgs,
                this.Modules.Where(module => module.IsEnabled).ToList());
        }

        internal void OnSendEmail()
        {
            // Builds a mailto target from SendEmailTo, the subject from GetEmailSubject and a
            // percent-escaped body from the formatter, then lets the process starter open it.
            this.processStarter.StartProcess($"mailto:{this.AboutDialogArgs.SendEmailTo}?subject={Uri.EscapeDataString(this.GetEmailSubject() ?? string.Empty)}&body={Uri.EscapeDataString(this.GetFormattedContent()).Replace('\n', '^')}");
        }

        internal void OnShowSystemInfo()
        {
            string path;
            // Starts nothing when no existing MSInfo32 path is found.
            if (this.TryGetMsInfo32Path(out path))
            {
                this.processStarter.StartProcess(path);
            }
        }

        private bool CanNavigateToInstallDir()
        {
            return Directory.Exists(this.AboutDialogArgs.InstallationDir);
        }

        private bool CanNavigateToWebsite()
        {
            return !string.IsNullOrEmpty(this.AboutDialogArgs.CompanyWebsite);
        }

        private bool CanShowHelp()
        {
            return this.AboutDialogArgs != null && this.AboutDialogArgs.ShowHelp != null;
        }

        private string GetEmailSubject()
        {
            // A null or empty EmailSubject falls back to the dialog Title.
            if (string.IsNullOrEmpty(this.AboutDialogArgs.EmailSubject))
            {
                return this.AboutDialogArgs.Title;
            }

            return this.AboutDialogArgs.EmailSubject;
        }

        private string GetFormattedContent()
        {
            return this.contentFormatter.GetEmailBody(
                this.AboutDialogArgs,
                this.Modules.Where(module => module.IsEnabled).ToList());
        }

        private void InitializeCommands()
        {
            this.ShowHelp = new DelegateCommand(this.OnShowHelp, this.CanShowHelp);
            this.NavigateToWebsite = new DelegateCommand(this.OnNavigateToWebsite, this.CanNavigateToWebsite);
            this.NavigateToInstallDir = new DelegateCommand(this.OnNavigateToInstallDir, this.CanNavigateToInstallDir);
        }

        private void OnNavigateToInstallDir()
        {
            // Passes the folder as the argument to explorer.exe, which opens it in an Explorer
            // window.
            this.processStarter.StartProcess("explorer.exe", this.AboutDialogArgs.InstallationDir);
        }

        private void OnNavigateToWebsite()
        {
            // Repeats the CanNavigateToWebsite test so that a direct call with no website starts
            // no process.
            if (!string.IsNullOrEmpty(this.AboutDialogArgs.CompanyWebsite))
            {
                this.processStarter.StartProcess(this.AboutDialogArgs.CompanyWebsite);
            }
        }

        private void OnShowHelp()
        {
            this.AboutDialogArgs.ShowHelp?.Invoke();
        }

        /// <summary>
        /// Reads the MSInfo Path value as the full program path. If that value is absent, it reads
        /// the MSInfo folder from Shared Tools Location and appends MSInfo32.exe. Returns true only
        /// when the resulting file exists, and leaves strPath set.
        /// </summary>
        private bool TryGetMsInfo32Path(out string strPath)
        {
            strPath = string.Empty;
            object path = null;
            var latentKey = Registry.LocalMachine?.OpenSubKey("Software\\Microsoft\\Shared Tools\\MSInfo");
            if (latentKey != null)
            {
                path = latentKey.GetValue("Path");
                latentKey.Dispose();
            }

            if (path == null)
            {
                latentKey = Registry.LocalMachine?.OpenSubKey("Software\\Microsoft\\Shared Tools Location");
                if (latentKey != null)
                {
                    path = latentKey.GetValue("MSInfo");
                    latentKey.Dispose();
                    if (path != null)
                    {
                        strPath = Path.Combine(path.ToString(), "MSInfo32.exe");
                    }
                }
            }
            else
            {
                strPath = path.ToString();
            }

            // When neither key yields a value, strPath is still empty and the FileInfo constructor
            // throws ArgumentException, which the catch turns into false.
            try
            {
                var fileInfo = new FileInfo(strPath);
                return fileInfo.Exists;
            }
            catch (ArgumentException)
            {
                strPath = string.Empty;
            }

            return false;
        }
    }
}

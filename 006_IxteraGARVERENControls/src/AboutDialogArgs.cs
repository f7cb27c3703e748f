/*
 * Holds the settings an about dialog shows, as properties that raise a change notification on
 * every set so a bound dialog can refresh. Several values get defaults when an instance is
 * created: the application version from the entry assembly, the installation path, a company logo
 * styled from an application resource, and the owner window. The button list is built lazily from
 * a default button factory the first time it is read. GetButtonDescriptions then hands out those
 * buttons followed by the factory's close button.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Controls
{
    public class AboutDialogArgs : NotificationObject
    {
        private string additionalSendInformation;

        private string applicationId;
        private object applicationLogo;
        /// <summary>
        /// Read from the entry assembly's product version when the instance is created; a caller
        /// can overwrite it through ApplicationVersion.
        /// </summary>
        private string applicationVersion = Assembly.GetEntryAssembly().GetProductVersion();

        /// <summary>
        /// Stays null until ButtonDescriptions is first read, which builds it once and caches it.
        /// </summary>
        private AboutDialog.AboutDialogButtonDescriptionCollection buttonDescriptions;

        private object companyAddress;

        private object companyLogo;

        private string companyWebsite = "www.company.example";

        private string copyRight;

        /// <summary>
        /// One factory serves both the configurable buttons and the trailing close button, so both
        /// come from the same source.
        /// </summary>
        private readonly AboutDialog.DefaultButtonFactory defaultButtonFactory;

        private string emailSubject = string.Empty;

        /// <summary>
        /// Defaults to the executable path at construction time.
        /// </summary>
        private string installationDir = GARVERENEnvironment.ExecutablePath;

        private bool isModuleListVisible = true;

        private string licencedTo;

        private string sendEmailTo;
        private string title;

        /// <summary>
        /// Callback to call when the user press the Help button in the AboutDialog
        /// </summary>
        public Action ShowHelp;

        /// <summary>
        /// Builds the default company logo as a left-aligned ContentControl and creates the button
        /// factory; a logo set later through CompanyLogo replaces this one.
        /// </summary>
        public AboutDialogArgs()
        {
            var logo = new ContentControl { HorizontalAlignment = HorizontalAlignment.Left };
            // SetResourceReference makes the style a dynamic resource: it is looked up when the
            // control joins a tree that defines the key and follows later changes to that
            // resource, and a key that cannot be found leaves the style unset rather than throwing
            // here.
            logo.SetResourceReference(FrameworkElement.StyleProperty, "GARVEREN_Logo_Ixtera_Gray_Medium");
            // Assigned through the property rather than the field, so it raises a change
            // notification, though no listener can be attached yet.
            CompanyLogo = logo;
            this.defaultButtonFactory = new AboutDialog.DefaultButtonFactory();
        }

        /// <summary>
        /// Gets additional information like thirdparty licences
        /// </summary>
        public Dictionary<string, string> AdditionalInformation { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Command to execute when hyperlink of the email or webaddress are clicked
        /// </summary>
        public DelegateCommand ActivateCommand { get; set; }

        /// <summary>
        /// Gets or sets text shown to provide information for the error description
        /// </summary>
        public string AdditionalSendInformation
        {
            get
            {
                return this.additionalSendInformation;
            }
            set
            {
                // Each property with a backing field in this class follows this pattern: store the
                // value, then raise PropertyChanged with the property's name, even when the new
                // value equals the old one.
                this.additionalSendInformation = value;
                this.RaisePropertyChanged("AdditionalSendInformation");
            }
        }

        /// <summary>
        /// Application identifier e.g. Part number
        /// </summary>
        public string ApplicationId
        {
            get
            {
                return this.applicationId;
            }
            set
            {
                this.applicationId = value;
                this.RaisePropertyChanged("ApplicationId");
            }
        }

        /// <summary>
        /// Logo of the application
        /// </summary>
        public object ApplicationLogo
        {
            get
            {
                return this.applicationLogo;
            }
            set
            {
                this.applicationLogo = value;
                this.RaisePropertyChanged("ApplicationLogo");
            }
        }

        /// <summary>
        /// Version of the application e.g. 1.1.2
        /// </summary>
        public string ApplicationVersion
        {
            get
            {
                return this.applicationVersion;
            }
            set
            {
                this.applicationVersion = value;
                this.RaisePropertyChanged("ApplicationVersion");
            }
        }

        /// <summary>
        /// Created on first read and cached. The flag passed to GetDefaultButtons is fixed by
        /// SendEmailTo at that moment: true when it is non-empty, false when it is null or empty.
        /// Setting SendEmailTo afterwards does not rebuild the collection, so SendEmailTo must be
        /// set before anything reads this property or calls GetButtonDescriptions.
        /// </summary>
        public AboutDialog.IAboutDialogButtonDescriptions ButtonDescriptions => this.buttonDescriptions ??
                                                                                (this.buttonDescriptions = new AboutDialog.AboutDialogButtonDescriptionCollection(this.defaultButtonFactory.GetDefaultButtons(!string.IsNullOrEmpty(this.SendEmailTo))));

        /// <summary>
        /// Company address
        /// </summary>
        public object CompanyAddress
        {
            get
            {
                return this.companyAddress;
            }
            set
            {
                this.companyAddress = value;
                this.RaisePropertyChanged("CompanyAddress");
            }
        }

        /// <summary>
        /// Company logo
        /// </summary>
        public object CompanyLogo
        {
            get
            {
                return this.companyLogo;
            }
            set
            {
                this.companyLogo = value;
                this.RaisePropertyChanged("CompanyLogo");
            }
        }

        /// <summary>
        /// Web address of the company
        /// </summary>
        public string CompanyWebsite
        {
            get
            {
                return this.companyWebsite;
            }
            set
            {
                this.companyWebsite = value;
                this.RaisePropertyChanged("CompanyWebsite");
            }
        }

        public string CopyRight
        {
            get
            {
                return this.copyRight;
            }
            set
            {
                this.copyRight = value;
                this.RaisePropertyChanged("CopyRight");
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string EmailSubject
        {
            get
            {
                return this.emailSubject;
            }
            set
            {
                this.emailSubject = value;
                this.RaisePropertyChanged("EmailSubject");
            }
        }

        /// <summary>
        /// Directory the application was installed
        /// </summary>
        public string InstallationDir
        {
            get
            {
                return this.installationDir;
            }
            set
            {
                this.installationDir = value;
                this.RaisePropertyChanged("InstallationDir");
            }
        }

        /// <summary>
        /// Show or hide module entry in file version information fields
        /// </summary>
        public bool IsModuleListVisible
        {
            get
            {
                return this.isModuleListVisible;
            }
            set
            {
                this.isModuleListVisible = value;
                this.RaisePropertyChanged("IsModuleListVisible");
            }
        }

        /// <summary>
        /// Gets or sets the owner of this AboutDialog. Will center the to it.
        /// </summary>
        /// <value>the owner</value>
        public Window Owner { get; set; } = Application.Current?.MainWindow;

        /// <summary>
        /// Gets GARVEREN version
        /// </summary>
        public string GARVERENVersion { get; } = Assembly.GetAssembly(typeof(AboutDialogArgs)).GetProductVersion();

        /// <summary>
        /// Licenced to
        /// </summary>
        public string LicencedTo
        {
            get
            {
                return this.licencedTo;
            }
            set
            {
                this.licencedTo = value;
                this.RaisePropertyChanged("LicencedTo");
            }
        }

        /// <summary>
        /// Email address to send technical support request to 
        /// </summary>
        public string SendEmailTo
        {
            get
            {
                return this.sendEmailTo;
            }
            set
            {
                // Only notifies; the button collection keeps whatever SendEmailTo held when
                // ButtonDescriptions was first built.
                this.sendEmailTo = value;
                this.RaisePropertyChanged("SendEmailTo");
            }
        }

        /// <summary>
        /// Get or set display in taskbar value
        /// </summary>
        public bool? ShowInTaskbar { get; set; }

        /// <summary>
        /// Caption for the dialog; null until set.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                this.RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Deferred iterator: nothing runs until enumeration, and the first enumeration may build
        /// the lazy ButtonDescriptions collection. The configurable buttons come first in
        /// collection order, and the factory's close button is appended last on every enumeration.
        /// GetCloseButton is called anew each time.
        /// </summary>
        internal IEnumerable<AboutDialog.IAboutDialogButtonDescription> GetButtonDescriptions()
        {
            foreach (var b in this.ButtonDescriptions)
            {
                yield return b;
            }

            yield return this.defaultButtonFactory.GetCloseButton();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Reflection;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Dialogs
{
    /// <summary>
    /// Config Model for Dialog About.
    /// </summary>
    public class AboutDialogArgs : NotificationObject
    {
        /// <summary>
        /// Closing action, visible only inside this assembly. It is null until assigned, and
        /// invoking it while null throws a NullReferenceException.
        /// </summary>
        internal Action Close;
        string additionalSendInformation;
        string applicationId;
        object applicationLogo;
        string applicationVersion;
        object companyAddress;
        object companyLogo;
        string copyRight;
        string licencedTo;
        string sendEmailTo;
        string title;
        /// <summary>
        /// Public hook for a help action. Like Close, it has no delegate assigned by default, so it
        /// must be set before it is invoked.
        /// </summary>
        public Action ShowHelp;
        /// <summary>
        /// Additional information to be displayed in the dialog.
        /// </summary>
        private readonly Dictionary<string, string> additionalInformation = new Dictionary<string, string>();
        /// <summary>
        /// Default website, kept until CompanyWebsite is set.
        /// </summary>
        string companyWebsite = "www.company.example";
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other text settings.
        /// </summary>
        string emailSubject = string.Empty;
        /// <summary>
        /// Captures the process working directory at construction. That is wherever the process was
        /// started from or last changed to, which need not be the folder that holds the executable.
        /// </summary>
        string installationDir = Environment.CurrentDirectory;
        /// <summary>
        /// Version of the assembly that defines AboutDialogArgs, read once per instance as a
        /// four-part string such as 1.2.0.0. It has no setter, so callers cannot change it.
        /// </summary>
        readonly string garverenVersion = Assembly.GetAssembly(typeof(AboutDialogArgs)).GetName().Version.ToString();
        /// <summary>
        /// Default constructor for AboutDialogArgs.
        /// </summary>
        public AboutDialogArgs()
        {
            // The field initializers above have already run by this point. GetEntryAssembly can
            // return null, for example when the process was started from unmanaged code. In that
            // case ApplicationVersion stays null until a caller sets it.
            var asm = Assembly.GetEntryAssembly();

            if (asm != null)
            {
                // Goes through the property setter, so a change notice is raised for
                // ApplicationVersion here as well.
                ApplicationVersion = asm.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Gets a list of additional information to be displayed in the dialog
        /// </summary>
        public Dictionary<string, string> AdditionalInformation
        {
            get
            {
                // Always returns the same dictionary instance, so callers add entries to it
                // directly. Such changes raise no property notice, because the property itself
                // never changes. Dictionary.Add throws on a duplicate key.
                return additionalInformation;
            }
        }

        /// <summary>
        /// Gets or Sets an additional string to be sent with an email send
        /// </summary>
        public string AdditionalSendInformation
        {
            get
            {
                return additionalSendInformation;
            }
            set
            {
                additionalSendInformation = value;
                RaisePropertyChanged("AdditionalSendInformation");
            }
        }

        /// <summary>
        /// Gets or sets application id to be displayed in the dialog ("Application Id")
        /// </summary>
        public string ApplicationId
        {
            get
            {
                return applicationId;
            }
            set
            {
                applicationId = value;
                RaisePropertyChanged("ApplicationId");
            }
        }

        /// <summary>
        /// Gets or Sets an image control to be displayed on the left side of the logo (optional)
        /// </summary>
        public object ApplicationLogo
        {
            get
            {
                return applicationLogo;
            }
            set
            {
                applicationLogo = value;
                RaisePropertyChanged("ApplicationLogo");
            }
        }

        /// <summary>
        /// Gets or Sets an application version to be displayed in the dialog ("ApplicationVersion")
        /// </summary>
        public string ApplicationVersion
        {
            get
            {
                return applicationVersion;
            }
            set
            {
                applicationVersion = value;
                RaisePropertyChanged("ApplicationVersion");
            }
        }

        /// <summary>
        /// Gets or sets Company address to be displayed in a bottom left corner of status bar
        /// </summary>
        public object CompanyAddress
        {
            get
            {
                return companyAddress;
            }
            set
            {
                companyAddress = value;
                RaisePropertyChanged("CompanyAddress");
            }
        }

        /// <summary>
        /// Gets or Sets an image control to be displayed at the bottom left side of the dialog (optional)
        /// </summary>
        public object CompanyLogo
        {
            get
            {
                return companyLogo;
            }
            set
            {
                companyLogo = value;
                RaisePropertyChanged("CompanyLogo");
            }
        }

        /// <summary>
        /// Gets or sets company web address to goto if the link button is pressed ("CompanyWebsite")
        /// </summary>
        public string CompanyWebsite
        {
            get
            {
                return companyWebsite;
            }
            set
            {
                companyWebsite = value;
                RaisePropertyChanged("CompanyWebsite");
            }
        }

        /// <summary>
        /// Gets or sets free form copy right information to be displayed in the dialog
        /// </summary>
        public string CopyRight
        {
            get
            {
                return copyRight;
            }
            set
            {
                copyRight = value;
                RaisePropertyChanged("CopyRight");
            }
        }

        /// <summary>
        /// Gets or sets an email subject to be used in an email send by the user
        /// </summary>
        public string EmailSubject
        {
            get
            {
                return emailSubject;
            }
            set
            {
                // Any string is accepted here, including null, which replaces the empty default.
                emailSubject = value;
                RaisePropertyChanged("EmailSubject");
            }

        }

        /// <summary>
        /// Gets or sets an Installation folder to be included in the resulting report
        /// </summary>
        public string InstallationDir
        {
            get
            {
                return installationDir;
            }
            set
            {
                installationDir = value;
                RaisePropertyChanged("InstallationDir");
            }
        }

        /// <summary>
        /// Gets or Sets the Licence assigned to a particular client
        /// </summary>
        public string LicencedTo
        {
            get
            {
                return licencedTo;
            }
            set
            {
                licencedTo = value;
                RaisePropertyChanged("LicencedTo");
            }
        }

        /// <summary>
        /// Gets Version of GARVEREN being used to be displayed in the dialog.
        /// </summary>
        public string GARVERENVersion
        {
            get
            {
                // Read-only; the value comes from garverenVersion and does not change after
                // construction.
                return garverenVersion;
            }
        }

        /// <summary>
        /// Gets or sets email address for the user to be sending information if required ("Send to")
        /// </summary>
        public string SendEmailTo
        {
            get
            {
                return sendEmailTo;
            }
            set
            {
                sendEmailTo = value;
                RaisePropertyChanged("SendEmailTo");
            }
        }

        /// <summary>
        /// Gets or sets title of the dialog.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Like every setter here, raises the notice even when the value is unchanged.
                title = value;
                RaisePropertyChanged("Title");
            }
        }


    }
}

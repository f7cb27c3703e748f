/*
 * Checks the running Windows version when the mask is activated and requests Next only for Windows
 * 7 SP1 or later. On an older system it logs an error through the Burn engine and requests no
 * transition, so the mask stays with its only command, Close, which requests Exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    /// <summary>
    /// ViewModel of OS requirements validation mask.
    /// </summary>
    [Export(typeof (IDialogMaskViewModel))]
    public class CheckOsVersionRequirementsViewModel : DialogMaskBase
    {
        private readonly WixBootstrapper bootstrapperApplication;
        private ICollection<GARVERENCommand> maskCommands;
        /// <summary>
        /// Version(6, 1) leaves Build and Revision undefined, and those compare lower than any real
        /// value. A system reporting 6.1.7601 therefore does not count as less than this minimum.
        /// </summary>
        private readonly Version minimumOsVersion = new Version(6, 1); // Windows 7

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckOsVersionRequirementsViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public CheckOsVersionRequirementsViewModel(WixBootstrapper bootstrapperApplication)
            : this("Default.CheckOsVersion")
        {
            // The protected constructor runs first and builds the commands. The engine is stored
            // afterwards and is used only for logging.
            this.bootstrapperApplication = bootstrapperApplication;
        }

        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        /// <param name="maskId">Mask id.</param>
        protected CheckOsVersionRequirementsViewModel(string maskId)
            : base(maskId)
        {
            this.maskCommands = new List<GARVERENCommand>(InitializeCommands());
        }

        /// <summary>
        /// Gets a collection of commands provided by the view model to achieve
        /// the required user actions on the mask.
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
            // An unsupported version requests no transition, leaving the user only the Close
            // command.
            if (IsSupportedOsVersion())
            {
                RequestMaskTransition("Next");
            }
        }

        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            yield return new GARVERENCommand(OnCloseCommand) {ControlCaption = Resources.Resources.Close};
        }

        private bool IsSupportedOsVersion()
        {
            var osVersion = Environment.OSVersion;
            Version version = osVersion.Version;
            // Example: 6.0.6002 is below 6.1 and fails here. 6.1.7600 passes this check and goes
            // on to the service pack test below. 6.2 passes both checks.
            if (version < this.minimumOsVersion)
            {
                this.bootstrapperApplication.Engine.Log(LogLevel.Error,
                                                        "Application requires Windows 7 SP1 or newer.");
                return false;
            }
            // Only version 6.1 gets the service pack test. An empty ServicePack string there means
            // no service pack is installed.
            if ((version.Major == 6) &&
                (version.Minor == 1) &&
                string.IsNullOrEmpty(osVersion.ServicePack))
            {
                this.bootstrapperApplication.Engine.Log(LogLevel.Error,
                                                       "Application requires SP1 or newer to work.");
                return false;
            }
            return true;
        }

        private void OnCloseCommand(object parameter)
        {
            RequestMaskTransition("Exit");
        }
    }
}

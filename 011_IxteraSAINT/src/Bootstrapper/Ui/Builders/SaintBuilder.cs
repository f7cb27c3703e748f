/*
 * Assembles the installer wizard's page sequence for each launch scenario and holds the settings
 * callers give before building. Each Build method creates its pages through the per-page builders
 * and removes null pages. It then assigns the result to the wizard's Pages collection and returns
 * the pages' view models in the same order. Error scenarios (already running, downgrade,
 * same-version update, damaged setup, virtual machine) produce a single error page. Install,
 * update and uninstall produce welcome, settings, progress, finish and restart pages. Captions,
 * messages, logo and the virtual-environment flag are read only when the matching Build or query
 * method runs, so they must be set before it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Finish;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Wizard;
using Ixtera.SAINT.Wizard.Interfaces;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    public class SaintBuilder
    {
        /// <summary>
        /// Starts true, so virtual environments count as allowed until ProhibitVirtualEnvironment
        /// is called.
        /// </summary>
        private bool allowInVirtualEnviroment = true;
        private readonly IBootstrapperInternal bootstrapper;

        /// <summary>
        /// Defaults come from resources and can be replaced through SetDowngradeError. The message
        /// is used as a format string with the related version as argument 0 and the bundle name as
        /// argument 1.
        /// </summary>
        private string downgradeErrorCaption = Resources.Resources.DowngradeNotAllowedTitle;
        private string downgradeErrorMessage = Resources.Resources.DowngradeNotAllowed;
        private LogoType logoType = LogoType.Ixtera;
        /// <summary>
        /// Same rules as the downgrade pair, replaced through SetSameVersionUpgradeError and
        /// formatted by BuildSameVersionUpdateNotAllowed.
        /// </summary>
        private string sameVersionUpgradeErrorCaption = Resources.Resources.SameVersionUpdateNotAllowedTitle;
        private string sameVersionUpgradeErrorMessage = Resources.Resources.SameVersionUpdateNotAllowed;
        private readonly Wizard.Wizard wizard;

        /// <summary>
        /// Leaves wizard and bootstrapper null and only creates the page builders. The Build
        /// methods, AllowDowngrade and AllowSameVersionUpgrade all use those two fields, which only
        /// the internal constructor sets.
        /// </summary>
        public SaintBuilder()
        {
            wizard = null;
            bootstrapper = null;
            ProgressPageBuilder = new ProgressPageBuilder();
            WelcomePageBuilder = new WelcomePageBuilder();
            SettingsPageBuilder = new SettingsPageBuilder();
            FinishPageBuilder = new FinishPageBuilder();
            ErrorPageBuilder = new ErrorPageBuilder();
            RestartPageBuilder = new RestartPageBuilder();
        }

        internal SaintBuilder(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            this.wizard = wizard;
            this.bootstrapper = bootstrapper;
            ProgressPageBuilder = new ProgressPageBuilder();
            WelcomePageBuilder = new WelcomePageBuilder();
            SettingsPageBuilder = new SettingsPageBuilder();
            FinishPageBuilder = new FinishPageBuilder();
            ErrorPageBuilder = new ErrorPageBuilder();
            RestartPageBuilder = new RestartPageBuilder();
        }

        /// <summary>
        /// Error, progress and restart builders stay internal, while the finish, settings and
        /// welcome builders are exposed publicly.
        /// </summary>
        internal ErrorPageBuilder ErrorPageBuilder { get; }

        internal ProgressPageBuilder ProgressPageBuilder { get; }

        internal RestartPageBuilder RestartPageBuilder { get; }

        public FinishPageBuilder FinishPageBuilder { get; }

        public SettingsPageBuilder SettingsPageBuilder { get; }

        public WelcomePageBuilder WelcomePageBuilder { get; }

        /// <summary>
        /// Writes the flag straight onto the bootstrapper; nothing in this class reads it back.
        /// </summary>
        internal void AllowDowngrade()
        {
            bootstrapper.AllowDowngrade = true;
        }

        internal void AllowSameVersionUpgrade()
        {
            bootstrapper.AllowSameVersionUpgrade = true;
        }

        public ConfigValidationResult CheckConfiguration(string buildDirectory)
        {
            return WelcomePageBuilder.CheckConfiguration(buildDirectory);
        }

        /// <summary>
        /// The result is a deferred LINQ query over the pages. It yields each page's DataContext
        /// that implements IWizardPageViewModel, in page order, and skips any page whose
        /// DataContext does not. If no settings tabs exist for Install, SettingsPageBuilder returns
        /// null and CreateCollection drops it, so welcome leads straight to progress.
        /// </summary>
        internal IEnumerable<IWizardPageViewModel> Build(bool isRebootRequired)
        {
            var pages = CreateCollection(WelcomePageBuilder.Build(wizard, bootstrapper, LaunchType.Install, isRebootRequired),
                SettingsPageBuilder.Build(wizard, bootstrapper, LaunchType.Install),
                ProgressPageBuilder.Build(wizard, bootstrapper, LaunchType.Install), FinishPageBuilder.Build(wizard,
                    bootstrapper, FinishType.Install), RestartPageBuilder.Build(wizard, bootstrapper));
            // The wizard receives the same page instances whose view models are returned.
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        internal IEnumerable<IWizardPageViewModel> BuildAlreadyRunning()
        {
            var pages = CreateCollection(ErrorPageBuilder.Build(wizard, bootstrapper,
                Resources.Resources.ApplicationInstallerAlreadyRunningTitle,
                Resources.Resources.ApplicationInstallerAlreadyRunningMessage));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        /// <summary>
        /// relatedVersion fills {0} and the WixBundleName engine variable fills {1} of the message.
        /// A custom message from SetDowngradeError that uses {2} makes string.Format throw
        /// FormatException here.
        /// </summary>
        internal IEnumerable<IWizardPageViewModel> BuildDowngradeNotAllowed(Version relatedVersion)
        {
            var pages = CreateCollection(ErrorPageBuilder.Build(wizard, bootstrapper, downgradeErrorCaption,
                string.Format(downgradeErrorMessage, relatedVersion, bootstrapper.Engine.StringVariables["WixBundleName"])));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        internal IEnumerable<IWizardPageViewModel> BuildSameVersionUpdateNotAllowed(Version relatedVersion)
        {
            var pages = CreateCollection(ErrorPageBuilder.Build(wizard, bootstrapper, sameVersionUpgradeErrorCaption,
                string.Format(sameVersionUpgradeErrorMessage, relatedVersion, bootstrapper.Engine.StringVariables["WixBundleName"])));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        /// <summary>
        /// Unlike the downgrade case, the message gets only one argument, the bundle name as {0},
        /// and the caption is a fixed resource.
        /// </summary>
        internal IEnumerable<IWizardPageViewModel> BuildInvalidSignature()
        {
            var errorMessage = string.Format(Resources.Resources.SetupIsDamage,
                bootstrapper.Engine.StringVariables["WixBundleName"]);
            var pages = CreateCollection(ErrorPageBuilder.Build(wizard, bootstrapper,
                Resources.Resources.SetupIsDamagedTitle, errorMessage));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        /// <summary>
        /// Uses the logo last stored by SetLogo, Ixtera if none was set.
        /// </summary>
        internal MainViewModel BuildMainViewModel()
        {
            return new MainViewModel(bootstrapper, logoType);
        }

        internal IEnumerable<IWizardPageViewModel> BuildNotInVirtualMachine()
        {
            var pages = CreateCollection(ErrorPageBuilder.Build(wizard, bootstrapper, Resources.Resources.VirtualEnvironmentDetectedTitle,
                Resources.Resources.VirtualEnvironmentDetected));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        /// <summary>
        /// PrepareResume runs on the welcome builder first. The resumed sequence then has no
        /// welcome or settings page and starts at progress with the Install launch type.
        /// </summary>
        internal IEnumerable<IWizardPageViewModel> BuildResume()
        {
            WelcomePageBuilder.PrepareResume(bootstrapper);
            var pages = CreateCollection(ProgressPageBuilder.Build(wizard, bootstrapper, LaunchType.Install), FinishPageBuilder.Build(wizard,
                    bootstrapper, FinishType.Install), RestartPageBuilder.Build(wizard, bootstrapper));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        /// <summary>
        /// currentInstallType is passed to the settings builder so only that install type's tabs
        /// appear.
        /// </summary>
        internal IEnumerable<IWizardPageViewModel> BuildUninstall(bool isRebootRequired, InstallType currentInstallType)
        {
            var pages = CreateCollection(WelcomePageBuilder.BuildUninstall(wizard, bootstrapper, isRebootRequired),
                SettingsPageBuilder.Build(wizard, bootstrapper, LaunchType.Uninstall, currentInstallType),
                ProgressPageBuilder.Build(wizard, bootstrapper, LaunchType.Uninstall), FinishPageBuilder.Build(wizard,
                    bootstrapper, FinishType.Uninstall), RestartPageBuilder.Build(wizard, bootstrapper));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        internal IEnumerable<IWizardPageViewModel> BuildUpdate(bool isRebootRequired, InstallType currentInstallType)
        {
            var pages = CreateCollection(WelcomePageBuilder.BuildUpgrade(wizard, bootstrapper, isRebootRequired),
                SettingsPageBuilder.Build(wizard, bootstrapper, LaunchType.Upgrade, currentInstallType),
                ProgressPageBuilder.Build(wizard, bootstrapper, LaunchType.Upgrade), 
                FinishPageBuilder.Build(wizard, bootstrapper, FinishType.Upgrade), 
                RestartPageBuilder.Build(wizard, bootstrapper));
            wizard.Pages = pages;
            return pages.Select(it => it.DataContext).OfType<IWizardPageViewModel>();
        }

        internal bool IsVirtualEnviromentAllowed()
        {
            return allowInVirtualEnviroment;
        }

        /// <summary>
        /// Removes null entries and keeps the remaining pages in argument order.
        /// </summary>
        private ObservableCollection<WizardPage> CreateCollection(params WizardPage[] pages)
        {
            return new ObservableCollection<WizardPage>(pages.Where(it => it != null));
        }

        public void ProhibitVirtualEnvironment()
        {
            allowInVirtualEnviroment = false;
        }

        /// <summary>
        /// Marked obsolete with error set to true, so any call to it fails to compile.
        /// </summary>
        [Obsolete("Use 'ProhibitVirtualEnvironment' instead. This will be removed in 2.0!", true)]
        public void SetAllowRunInVirtualEnviroment(bool allow)
        {
            allowInVirtualEnviroment = allow;
        }

        public void SetLogo(LogoType logoType)
        {
            this.logoType = logoType;
        }

        public void SetDowngradeError(string msg)
        {
            SetDowngradeError(null, msg);
        }

        /// <summary>
        /// A null or empty message throws ArgumentNullException. The caption is stored as given, so
        /// the one-argument overload replaces the resource caption with null.
        /// </summary>
        public void SetDowngradeError(string caption, string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                throw new ArgumentNullException("msg");
            }
            downgradeErrorCaption = caption;
            downgradeErrorMessage = msg;
        }

        public void SetSameVersionUpgradeError(string msg)
        {
            SetSameVersionUpgradeError(null, msg);
        }

        /// <summary>
        /// Same checks as SetDowngradeError, applied to the same-version update texts.
        /// </summary>
        public void SetSameVersionUpgradeError(string caption, string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                throw new ArgumentNullException("msg");
            }
            sameVersionUpgradeErrorCaption = caption;
            sameVersionUpgradeErrorMessage = msg;
        }
    }
}

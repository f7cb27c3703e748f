/*
 * Drives the settings page. It shows the tabs of the current install type in a tab control and
 * reports the page valid when every tab of that type is valid. On the install command it saves the
 * visible tabs and, once a fresh detection completes, moves to the next page. Tab validity changes
 * bubble up as IsValid changes, Express mode resets the tabs to their defaults, and a page with no
 * visible tab runs the install command on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtera.SAINT.Bootstrapper.Ui.Builders;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Notification;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Wizard.Interfaces;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings {
    internal class SettingsPageViewModel : BaseSaintPageViewModel, IAdditionalViewProvider {
        private readonly LaunchType launchType;
        /// <summary>
        /// Tabs per install type; both IsValid and the tab lists read the entry for the current
        /// install type.
        /// </summary>
        private readonly IDictionary<InstallType, IList<SettingsTabViewModel>> settingsTabViewModels;
        private readonly TabControl tabControl;
        private SettingsType type;
        /// <summary>
        /// Replaced with the bootstrapper's install type on each activation.
        /// </summary>
        private InstallType installType = InstallType.Client;

        public SettingsPageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, IDictionary<InstallType, IList<SettingsTabViewModel>> settingsTabViewModels, TabControl tabControl, LaunchType launchType)
            : base(wizard, bootstrapper) {
            this.tabControl = tabControl;
            this.settingsTabViewModels = settingsTabViewModels;

            // Tabs of every install type are watched, so a validity change on any tab refreshes
            // the page's IsValid.
            var viewModels = settingsTabViewModels.SelectMany(it => it.Value);
            foreach (var viewModel in viewModels) {
                viewModel.PropertyChanged += (sender, args) => {
                    if(args.PropertyName == nameof(IsValid)) {
                        RaisePropertyChanged(nameof(IsValid));
                    }
                };
            }
            this.launchType = launchType;
            // A fresh install opens in Express mode; upgrade and uninstall open in Advanced.
            if (this.launchType == LaunchType.Install) {
                this.type = SettingsType.Express;
            } else {
                this.type = SettingsType.Advanced;
            }
            InstallCommand = new DelegateCommand(ExecuteInstallCommand);
        }

        public string InstallButtonCaption {
            get {
                switch (this.launchType) {
                    case LaunchType.Install:
                        return Resources.Resources.Install;
                    case LaunchType.Upgrade:
                        return Resources.Resources.Upgrade;
                    case LaunchType.Uninstall:
                        return Resources.Resources.Uninstall;
                }
                // Any other launch type gets the install caption.
                return Resources.Resources.Install;
            }
        }

        public DelegateCommand InstallCommand { get; }

        public bool IsValid {
            get {
                // An install type with no tabs of its own counts as valid, without checking the
                // Client tabs that are shown for it.
                if (!settingsTabViewModels.ContainsKey(installType)) {
                    return true;
                }
                // An empty tab list is valid too, since All returns true when there are no
                // elements.
                return settingsTabViewModels[this.installType].All(x => x.IsValid);
            }
        }

        public SettingsType Type {
            get {
                return type;
            }
            set {
                this.type = value;
                // Switching to Express discards edits by restoring defaults on the current install
                // type's tabs; Advanced keeps them.
                if (this.type == SettingsType.Express) {
                    this.RestoreDefaults();
                }
                this.RaisePropertyChanged(nameof(this.Type));
            }
        }

        // The tabs of the chosen install type; a type with none of its own shows the Client tabs.
        private IList<SettingsTabViewModel> TabsOfInstallType => this.settingsTabViewModels.ContainsKey(this.installType)
            ? this.settingsTabViewModels[this.installType]
            : this.settingsTabViewModels[InstallType.Client];

        protected override void OnActivate() {
            // The install type can change between activations, so it is read again and the tab
            // control is rebound with its first tab selected.
            this.installType = this.Bootstrapper.CurrentInstallType;
            var list = this.TabsOfInstallType;
            this.tabControl.ItemsSource = list;
            this.tabControl.SelectedIndex = 0;
            foreach (var tab in list.OfType<IWizardPageViewModel>()) {
                tab.OnActivate();
            }
            // Raised because the install type, and with it the set of tabs checked, may have
            // changed.
            this.RaisePropertyChanged(nameof(IsValid));
        }

        protected override void OnAfterActivate() {
            if (this.tabControl.ItemsSource is IList<SettingsTabViewModel> list) {
                foreach (var tab in list.OfType<IWizardPageViewModel>()) {
                    tab.OnAfterActivate();
                }
                // With no visible tab there is nothing to edit, so the page continues at once.
                if (!list.Any(t => t.IsVisible)) {
                    this.ExecuteInstallCommand();
                }
            }
        }

        /// <summary>
        /// Only a fresh install offers this page as an additional view; other launch types offer
        /// none.
        /// </summary>
        object IAdditionalViewProvider.ViewModel => this.launchType == LaunchType.Install ? (object)this : null;

        private void ExecuteInstallCommand() {
            // Visible tabs are saved in order; the first failing tab stops here, leaving later
            // tabs unsaved and the wizard on this page.
            foreach (var stvm in this.TabsOfInstallType.Where(it => it.IsVisible)) {
                if (!stvm.Save()) {
                    return;
                }
            }

            var disposable = new BusyIndicator(this.Bootstrapper.MainWindow);
            EventHandler<DetectCompleteEventArgs> onDetectComplete = null;
            // One-shot handler: it removes itself first so a later detection does not run it
            // again, then logs the status, runs the page's next command and closes the busy
            // indicator.
            onDetectComplete = (object sender, DetectCompleteEventArgs args) => {
                this.Bootstrapper.DetectComplete -= onDetectComplete;
                this.Bootstrapper.Engine.Log(LogLevel.Verbose, $"Detected after settings page with status {args.Status}");
                this.ExecutePageNextCommand();
                disposable?.Dispose();
            };
            // Subscribed before Detect starts so the completion event cannot be missed.
            this.Bootstrapper.DetectComplete += onDetectComplete;
            this.Bootstrapper.Engine.Detect(this.Bootstrapper.WindowHandle);
        }

        private void RestoreDefaults() {
            foreach (var stvm in this.TabsOfInstallType) {
                stvm.RestoreDefaults();
            }
        }
    }
}

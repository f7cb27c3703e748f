/*
 * Groups setting components under one tab with a header and a description. The tab is visible when
 * any component is visible and valid when every visible component is valid, and it relays
 * component validity changes as its own. Activation, saving and resetting are passed down to the
 * components.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ixtera.SAINT.Wizard;
using Ixtera.SAINT.Wizard.Interfaces;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings {
    internal class SettingsTabViewModel : BaseSaintPageViewModel {
       
        public SettingsTabViewModel(string header, string description, IEnumerable<ISaintSettingComponent> saintSettingComponents
            ,Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)  : base(wizard, bootstrapper) {
            this.Header = header;
            this.Description = description;
            this.SaintSettingComponents = saintSettingComponents;

            foreach(var component in saintSettingComponents) {
                component.PropertyChanged += (object sender, PropertyChangedEventArgs args) => {
                    if (args.PropertyName == nameof(IsValid)) {
                        RaisePropertyChanged(nameof(IsValid));
                    }
                };
            }
        }

        public string Description { get; }
        public string Header { get; }
        /// <summary>
        /// Hidden components never block, and a tab with no visible components is valid.
        /// </summary>
        public virtual bool IsValid => this.SaintSettingComponents.Where(it => it.IsVisible).All(x => x.IsValid);
        public bool IsVisible {
            get { return this.SaintSettingComponents.Any(it => it.IsVisible
            ); }
            // Visibility is derived from the components, so setting it throws.
            set { throw new System.InvalidOperationException();  }
        }
        public IEnumerable<ISaintSettingComponent> SaintSettingComponents { get; }

        protected override void OnActivate() {
            // Components that are also wizard pages are activated before the tab's own activation.
            foreach(var viewModel in this.SaintSettingComponents.OfType<IWizardPageViewModel>()) {
                viewModel.OnActivate();
            }
            base.OnActivate();
        }

        protected override void OnAfterActivate() {
            foreach (var viewModel in this.SaintSettingComponents.OfType<IWizardPageViewModel>()) {
                viewModel.OnAfterActivate();
            }
            base.OnAfterActivate();
        }

        public bool Save() {
            // Saves visible components in order and stops at the first that fails, leaving the
            // rest unsaved.
            foreach (var component in this.SaintSettingComponents.Where(it => it.IsVisible)) {
                if (!component.Save()) {
                    return false;
                }
            }

            return true;
        }

        public void RestoreDefaults() {
            // Hidden components are reset too.
            foreach(var component in this.SaintSettingComponents) {
                component.RestoreDefaults();
            }
        }
    }
}

using System;
using System.ComponentModel;
using Ixtera.SAINT.Annotations;
using Ixtera.SAINT.Bootstrapper.Engine;
using Ixtera.SAINT.Wizard.Interfaces;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{
    /// <summary>
    /// Base of the wizard's page view models: reaches the bootstrapper and its variables, follows the engine's
    /// plan and apply, and moves the wizard on.
    /// </summary>
    internal abstract class BaseSaintPageViewModel : IWizardPageViewModel, INotifyPropertyChanged
    {
        private bool isVisible = true;

        protected BaseSaintPageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            Wizard = wizard;
            Bootstrapper = bootstrapper;
            Bootstrapper.ApplyComplete += OnApplyComplete;
            Bootstrapper.PlanComplete += OnPlanComplete;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected IBootstrapperInternal Bootstrapper { get; }

        protected Wizard.Wizard Wizard { get; }

        protected virtual bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        bool IWizardPageViewModel.IsVisible
        {
            get { return IsVisible; }
            set { IsVisible = value; }
        }

        void IWizardPageViewModel.OnActivate()
        {
            OnActivate();
        }

        void IWizardPageViewModel.OnAfterActivate()
        {
            OnAfterActivate();
        }

        protected virtual void OnActivate()
        {
        }

        protected virtual void OnAfterActivate()
        {
        }

        protected virtual void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
        }

        protected virtual void OnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
        }

        /// <summary>
        /// Moves the wizard to the next visible page (on the wizard's thread).
        /// </summary>
        protected void ExecutePageNextCommand()
        {
            Wizard?.Dispatcher.BeginInvoke(new Action(() => Wizard.WizardPageSelector?.Next()));
        }

        /// <summary>
        /// The value the variable had before the setup changed it.
        /// </summary>
        protected string GetWixVariableDefaultValue(string name)
        {
            return Bootstrapper.Engine.DefaultStringVariables[name];
        }

        /// <summary>
        /// Sets a variable; a hidden one (a password) is kept encrypted in the settings file.
        /// </summary>
        protected void SetWixVariableValue(string name, string value, bool hidden = false)
        {
            if (hidden)
            {
                (Bootstrapper.Engine as IChangedVariablesProvider)?.MarkHidden(name);
            }

            Bootstrapper.Engine.StringVariables[name] = value;
        }

        [NotifyPropertyChangedInvocator]
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

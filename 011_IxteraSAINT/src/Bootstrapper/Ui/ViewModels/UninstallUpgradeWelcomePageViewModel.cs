/*
 * Drives the welcome page shown for uninstall or upgrade. It shows an information text and an
 * optional EULA link, and runs prerequisite checks before moving on. A pending reboot disables
 * moving forward, shows a reboot message and leaves the restart command available. Validation text
 * and result are copied to bindable properties after every check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Validation;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Notification;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{
    internal class UninstallUpgradeWelcomePageViewModel : BaseSaintPageViewModel, IPrerequisiteViewModel
    {
        private readonly PrerequisiteValidator validator;
        private readonly bool showEula;
        private string prerequisitesText;
        private ValidationResultType resultType;
        private readonly string eula;

        public UninstallUpgradeWelcomePageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string informationText, string buttonCaption, ICollection<Func<IBootstrapper, ValidationResult>> prerequisites, bool isRebootRequired, bool showEula)
            : base(wizard, bootstrapper)
        {
            RestartCommand = new DelegateCommand(ExecuteRestartCommand);
            IsRebootRequired = isRebootRequired;
            InformationText = informationText;
            ButtonCaption = buttonCaption;
            this.showEula = showEula;
            EulaCommand = new DelegateCommand(ExecuteEulaCommand);
            // The eula field is still null at this point, so DetermineEula always performs the
            // file search.
            eula = DetermineEula(eula);

            PrerequisitesText = string.Empty;
            validator = new PrerequisiteValidator(bootstrapper, prerequisites);

            // With a pending reboot, the page starts with the reboot message and CanNext is false.
            // Because CanNext is get-only, that choice lasts for the page's lifetime.
            if (isRebootRequired)
            {
                PrerequisitesText = Resources.Resources.RebootIsPendingMessage;
                CanNext = false;
            }
            else
            {
                CanNext = true;
            }

            NextCommand = new DelegateCommand(ExecuteCommand);
        }

        public string ButtonCaption { get; }

        public bool CanNext { get; }

        public DelegateCommand EulaCommand { get; }

        /// <summary>
        /// The EULA link shows only when a eula file was found and the caller enabled showEula.
        /// </summary>
        public bool HasEula => eula != null && showEula;

        public string InformationText { get; }

        public bool IsRebootRequired { get; }


        public DelegateCommand NextCommand { get; }

        public string PrerequisitesText
        {
            get { return prerequisitesText; }
            set
            {
                prerequisitesText = value;
                RaisePropertyChanged("PrerequisitesText");
            }
        }

        public ValidationResultType ResultType
        {
            get { return resultType; }
            set
            {
                resultType = value;
                RaisePropertyChanged("ResultType");
            }
        }

        public PrerequisiteValidator Validator
        {
            get { return validator; }
        }

        public DelegateCommand RestartCommand { get; }

        private string DetermineEula(string eula)
        {
            if (eula != null)
                return eula;
            string[] eulaPaths = Directory.GetFiles(Path.GetDirectoryName(GetType().Assembly.Location), "eula.*", SearchOption.AllDirectories);

            if (eulaPaths.Length > 0)
            {
                return new Uri(GetType().Assembly.Location).MakeRelativeUri(new Uri(eulaPaths[0])).ToString();
            }

            return eula;
        }

        private void ExecuteCommand()
        {
            using (var busyIndicator = new BusyIndicator(Bootstrapper.MainWindow))
            {
                // Moves on only if validation passes and no reboot is pending. Text and result are
                // updated either way, so warnings stay visible.
                if (Validator.Check(500) && !IsRebootRequired)
                {
                    ExecutePageNextCommand();
                }

                PrerequisitesText = Validator.Text;
                ResultType = Validator.Result;
            }
        }

        private void ExecuteEulaCommand()
        {
            // Rebuilds an absolute path by combining the assembly folder with the relative path
            // found by DetermineEula.
            string eulaPath = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), eula);
            using (var process = new Process {StartInfo = {FileName = eulaPath}})
            {
                process.Start();
            }
        }

        /// <summary>
        /// Same as the restart page: the flag is set before the dispatcher shuts down.
        /// </summary>
        private void ExecuteRestartCommand()
        {
            Bootstrapper.RestartRequested = true;
            Bootstrapper.Dispatcher.InvokeShutdown();
        }
    }
}

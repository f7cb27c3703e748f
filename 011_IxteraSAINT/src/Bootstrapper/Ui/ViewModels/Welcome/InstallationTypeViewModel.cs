/*
 * Represents one selectable installation type on the welcome page. Its own prerequisite validator
 * is attached as a child of the shared prerequisite view model's validator. Its command runs that
 * validator and, on success, tells the bootstrapper which packages to install before advancing the
 * wizard. Results and messages are written back to the shared prerequisite view model, so
 * PrerequisiteViewModel must be assigned before the command runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Validation;
using Ixtera.SAINT.Notification;
using Ixtera.SAINT.Wizard;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome
{
    internal class InstallationTypeViewModel : BaseSaintPageViewModel
    {
        private readonly PrerequisiteValidator validator;
        private IPrerequisiteViewModel prerequisiteViewModel;

        public InstallationTypeViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string caption, InstallType installType, bool isRebootRequired,
            ICollection<Func<IBootstrapper, ValidationResult>> prerequisites) : base(wizard, bootstrapper)
        {
            Caption = caption;
            InstallType = installType;
            // A pending reboot disables this choice.
            IsEnabled = !isRebootRequired;
            InstallCommand = new DelegateCommand(ExecuteInstallCommand);
            validator = new PrerequisiteValidator(bootstrapper, prerequisites);
        }

        public string Caption { get; }

        public DelegateCommand InstallCommand { get; }

        public InstallType InstallType { get; }

        public bool IsEnabled { get; }

        public IPrerequisiteViewModel PrerequisiteViewModel
        {
            get { return prerequisiteViewModel; }
            // Each assignment adds this validator to the shared validator's children, so the
            // shared page's checks also cover this type's prerequisites.
            set
            {
                prerequisiteViewModel = value;
                if (prerequisiteViewModel != null)
                    prerequisiteViewModel.Validator.Children.Add(validator);
            }
        }

        private void ExecuteInstallCommand()
        {
            RunValidatorCheck();
        }

        /// <summary>
        /// On success, existing text is cleared unless the result is a warning, which stays shown.
        /// The packages are set before advancing, so the next page plans the chosen type. On
        /// failure, only the text is shown and the wizard stays put.
        /// </summary>
        private void RunValidatorCheck()
        {
            var stopwatch = Stopwatch.StartNew();

            using (var busyIndicator = new BusyIndicator(Bootstrapper.MainWindow))
            {
                if (validator.Check(500))
                {
                    if (validator.Result != ValidationResultType.Warning)
                    {
                        PrerequisiteViewModel.PrerequisitesText = string.Empty;
                    }

                    Bootstrapper.SetPackagesToInstall(InstallType);
                    ExecutePageNextCommand();
                }
                else
                {
                    PrerequisiteViewModel.PrerequisitesText = validator.Text;
                }

                PrerequisiteViewModel.ResultType = validator.Result;
            }
            // The elapsed time covers the whole check, including advancing the wizard on success.
            Bootstrapper.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, $"Checked prerequisites in {stopwatch.Elapsed}");
        }
    }
}

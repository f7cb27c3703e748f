/*
 * Lets the user review and change the install folder, which is held in a bootstrapper engine
 * string variable. The variable's name defaults to InstallFolder and can be replaced by
 * configuration. ReadConfiguration sets the variable name, and OnDialogMaskActivated reads that
 * variable, expands it with the engine's FormatString and shows it through the bindable
 * InstallFolder property. The Next command writes the edited value back before requesting the Next
 * transition, while Cancel only requests the Cancel transition. Configuration must be read before
 * activation for a custom variable name to take effect.
 */
namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using Ixtera.GARVEREN.Commands;
    using Ixtera.SAINT.Bootstrapper.Extensibility;
    using Ixtera.SAINT.Resources;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    /// <summary>
    /// View model for the browse installation folder dialog mask.
    /// </summary>
    [Export(typeof(IDialogMaskViewModel))]
    public class BrowseInstallFolderViewModel : DialogMaskBase
    {
        private readonly BootstrapperApplication bootstrapperApplication;
        private string installFolder;
        private ICollection<GARVERENCommand> maskCommands;
        /// <summary>
        /// Default engine variable name, used unless ReadConfiguration finds a variableName entry.
        /// </summary>
        private string variableName = "InstallFolder";

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseInstallFolderViewModel"/> class.
        /// </summary>
        /// <param name="bootstrapperApplication">A object that provides access the host bootstrapper application.</param>
        [ImportingConstructor]
        public BrowseInstallFolderViewModel(BootstrapperApplication bootstrapperApplication)
            : this("Default.BrowseInstallFolder", bootstrapperApplication)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseInstallFolderViewModel"/> class.
        /// </summary>
        /// <param name="maskId">The dialog mask id.</param>
        /// <param name="bootstrapperApplication">A object that provides access the host bootstrapper application.</param>
        protected BrowseInstallFolderViewModel(string maskId, BootstrapperApplication bootstrapperApplication)
            : base(maskId)
        {
            this.bootstrapperApplication = bootstrapperApplication;
            // Materializes the iterator once so MaskCommands always returns the same command
            // instances; enumerating InitializeMaskCommands again would build new GARVERENCommand
            // objects.
            this.maskCommands = new List<GARVERENCommand>(this.InitializeMaskCommands());
        }

        /// <summary>
        /// Gets the dialog mask commands.
        /// </summary>
        /// <value>The collection of <see cref="GARVERENCommand"/> objects that provides the dialog mask commands.</value>
        public override ICollection<GARVERENCommand> MaskCommands
        {
            get { return this.maskCommands; }
        }

        /// <summary>
        /// Executed when the dialog mask is activated.
        /// </summary>
        public override void OnDialogMaskActivated()
        {
            var installFolderValue = this.bootstrapperApplication.Engine.StringVariables.Contains(this.variableName)
                ? this.bootstrapperApplication.Engine.StringVariables[this.variableName]
                : string.Empty;
            // The stored value may contain variable references, for example
            // [ProgramFilesFolder]App, so it is expanded to a concrete path before being shown.
            this.InstallFolder = this.bootstrapperApplication.Engine.FormatString(installFolderValue);

            // The first command is Next because of the yield order in InitializeMaskCommands;
            // reordering those commands would affect a different button.
            this.MaskCommands.First().IsControlVisible = true;
        }

        /// <summary>
        /// Reads the view model configuration.
        /// </summary>
        /// <param name="configuration">The configuration to apply.</param>
        public override void ReadConfiguration(string configuration)
        {
            var actualConfiguration = this.GetActualConfiguration(configuration);

            // Only the first variableName entry counts; without one the current name is kept.
            var variableNameConfiguration = actualConfiguration.FirstOrDefault(kv => kv.Item1 == "variableName");
            if (variableNameConfiguration != null)
            {
                this.variableName = variableNameConfiguration.Item2;
            }
        }

        /// <summary>
        /// Gets or sets the path to install the application.
        /// </summary>
        /// <value>A string value indicating the path to install the application.</value>
        public string InstallFolder
        {
            get { return this.installFolder; }
            set
            {
                // Skips the notification when the value is unchanged, so bindings are not
                // refreshed needlessly.
                if (this.installFolder == value)
                {
                    return;
                }

                this.installFolder = value;
                this.RaisePropertyChanged("InstallFolder");
            }
        }

        /// <summary>
        /// Initializes the view model commands.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<GARVERENCommand> InitializeMaskCommands()
        {
            yield return new GARVERENCommand(this.NextCommand_Executed)
            {
                ControlCaption = Resources.Next
            };

            yield return new GARVERENCommand(this.ExitCommand_Executed)
            {
                ControlCaption = Resources.Cancel
            };
        }

        private void NextCommand_Executed(object obj)
        {
            // Stores the expanded path shown to the user, not the original unexpanded value, so
            // later readers of the variable see the concrete folder.
            this.bootstrapperApplication.Engine.StringVariables[this.variableName] = this.InstallFolder;
            this.RequestMaskTransition("Next");
        }

        private void ExitCommand_Executed(object obj)
        {
            this.RequestMaskTransition("Cancel");
        }
    }
}

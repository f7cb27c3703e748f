/*
 * Lets the user edit one bootstrapper engine string variable whose name and display label come
 * from configuration. ReadConfiguration sets VariableName and VariableDisplayName, and
 * OnDialogMaskActivated loads and expands the variable's current value into the bindable
 * VariableValue. Next writes that value back before requesting the Next transition, while Cancel
 * only requests the Cancel transition. There is no default variable name, so a configuration with
 * a variableName entry has to be read before activation, or the engine lookups receive a null
 * name.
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
    /// View model for the set variable dialog mask.
    /// </summary>
    [Export(typeof(IDialogMaskViewModel))]
    public class SetVariableViewModel : DialogMaskBase
    {
        private readonly BootstrapperApplication bootstrapperApplication;
        private ICollection<GARVERENCommand> maskCommands;
        private string variableDisplayName;
        /// <summary>
        /// Starts null; only ReadConfiguration or the VariableName setter gives it a value.
        /// </summary>
        private string variableName;
        private string variableValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetVariableViewModel"/> class.
        /// </summary>
        /// <param name="bootstrapperApplication">A object that provides access the host bootstrapper application.</param>
        [ImportingConstructor]
        public SetVariableViewModel(BootstrapperApplication bootstrapperApplication)
            : this("Default.SetVariable", bootstrapperApplication)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetVariableViewModel"/> class.
        /// </summary>
        /// <param name="maskId">The dialog mask id.</param>
        /// <param name="bootstrapperApplication">A object that provides access the host bootstrapper application.</param>
        protected SetVariableViewModel(string maskId, BootstrapperApplication bootstrapperApplication)
            : base(maskId)
        {
            this.bootstrapperApplication = bootstrapperApplication;
            // Built once so MaskCommands hands out the same command instances each time.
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
            if (!this.bootstrapperApplication.Engine.StringVariables.Contains(this.VariableName))
            {
                this.VariableValue = string.Empty;
                return;
            }

            var configuredValue = this.bootstrapperApplication.Engine.StringVariables[this.VariableName];
            // Expands variable references in the stored value so the user edits the concrete text,
            // for example a path instead of a bracketed reference.
            this.VariableValue = this.bootstrapperApplication.Engine.FormatString(configuredValue);
        }

        /// <summary>
        /// Reads the view model configuration.
        /// </summary>
        /// <param name="configuration">The configuration to apply.</param>
        public override void ReadConfiguration(string configuration)
        {
            // Materialized because the pairs are searched twice below; otherwise the configuration
            // sequence would be enumerated twice.
            var actualConfiguration = this.GetActualConfiguration(configuration).ToList();

            var variableNameConfiguration = actualConfiguration.FirstOrDefault(kv => kv.Item1 == "variableName");
            // When no entry exists the previous name is kept, which on a first call is null.
            if (variableNameConfiguration != null)
            {
                this.variableName = variableNameConfiguration.Item2;
            }

            // Must follow the variable name lookup because the fallback below copies that name.
            var variableDisplayNameConfiguration = actualConfiguration.FirstOrDefault(kv => kv.Item1 == "variableDisplayName");
            if (variableDisplayNameConfiguration != null)
            {
                this.variableDisplayName = variableDisplayNameConfiguration.Item2;
            }
            else
            {
                // Without a display label the raw variable name is shown, for example TargetDir
                // when only variableName=TargetDir is configured.
                this.variableDisplayName = this.variableName;
            }
        }

        /// <summary>
        /// Gets or sets the variable display name.
        /// </summary>
        /// <value>A <see cref="string"/> value containing the variable display name.</value>
        public string VariableDisplayName
        {
            get { return this.variableDisplayName; }
            // Sets the field directly without raising PropertyChanged, as does the VariableName
            // setter.
            set { this.variableDisplayName = value; }
        }

        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        /// <value>A <see cref="string"/> value containing the variable name.</value>
        public string VariableName
        {
            get { return this.variableName; }
            set { this.variableName = value; }
        }

        /// <summary>
        /// Gets or sets the variable value.
        /// </summary>
        /// <value>A <see cref="string"/> representing the variable value.</value>
        public string VariableValue
        {
            get { return this.variableValue; }
            set
            {
                // No notification is raised when the value is unchanged.
                if (this.variableValue == value)
                {
                    return;
                }

                this.variableValue = value;
                this.RaisePropertyChanged("VariableValue");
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
            // Writes the possibly edited, expanded value back under the configured name; even an
            // unedited field replaces any variable references with their expanded text.
            this.bootstrapperApplication.Engine.StringVariables[this.VariableName] = this.VariableValue;
            this.RequestMaskTransition("Next");
        }

        private void ExitCommand_Executed(object obj)
        {
            this.RequestMaskTransition("Cancel");
        }
    }
}

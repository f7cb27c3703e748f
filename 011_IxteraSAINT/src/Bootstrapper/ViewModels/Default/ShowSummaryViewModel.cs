/*
 * Builds a text summary of selected bootstrapper engine variables and offers Install and Cancel
 * commands. ReadConfiguration turns every configuration pair into a variable name and display
 * label, keeping their order. OnDialogMaskActivated then reads each named variable from the
 * engine, expands it, passes it through the overridable FormatVariableValue and appends one
 * labelled line to the Summary property. Because activation iterates the list built by
 * ReadConfiguration, configuration has to be read before the mask is activated. The commands only
 * request the Install or Cancel transition and write nothing to the engine.
 */
namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Text;
    using Ixtera.GARVEREN.Commands;
    using Ixtera.SAINT.Bootstrapper.Extensibility;
    using Ixtera.SAINT.Resources;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    /// <summary>
    /// Dialog mask view model to show the installation summary.
    /// </summary>
    [Export(typeof(IDialogMaskViewModel))]
    public class ShowSummaryViewModel : DialogMaskBase
    {
        private readonly BootstrapperApplication bootstrapperApplication;
        private ICollection<GARVERENCommand> maskCommands;
        private string summary;
        /// <summary>
        /// Pairs of engine variable name (Key) and display label (Value), in configuration order.
        /// </summary>
        private List<KeyValuePair<string, string>> variables;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowSummaryViewModel"/> class.
        /// </summary>
        /// <param name="bootstrapperApplication">A object that provides access the host bootstrapper application.</param>
        [ImportingConstructor]
        public ShowSummaryViewModel(BootstrapperApplication bootstrapperApplication)
            : this("Default.ShowSummary", bootstrapperApplication)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowSummaryViewModel"/> class.
        /// </summary>
        /// <param name="maskId">The dialog mask id.</param>
        /// <param name="bootstrapperApplication">A object that provides access the host bootstrapper application.</param>
        protected ShowSummaryViewModel(string maskId, BootstrapperApplication bootstrapperApplication)
            : base(maskId)
        {
            this.bootstrapperApplication = bootstrapperApplication;
            // Built once so the same command objects are returned on every MaskCommands access.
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
            var summaryBuilder = new StringBuilder();

            // Yields the intro text followed by a line break and an empty line separating it from
            // the variable lines.
            summaryBuilder
                .Append(Resources.InstallationSummaryIntroText)
                .AppendLine()
                .AppendLine();

            foreach (var variable in this.variables)
            {
                // Variables the engine does not define are left out of the summary rather than
                // shown empty.
                if (!this.bootstrapperApplication.Engine.StringVariables.Contains(variable.Key))
                {
                    continue;
                }

                var variableValue = this.bootstrapperApplication.Engine.StringVariables[variable.Key];
                // The override receives the already expanded value together with the variable
                // name, so subclasses can change the display per variable.
                variableValue = this.FormatVariableValue(variable.Key, this.bootstrapperApplication.Engine.FormatString(variableValue));
                
                // For example, the pair (InstallFolder, Install folder) with value C:\App produces
                // the line Install folder: C:\App.
                summaryBuilder.Append(variable.Value).Append(": ").Append(variableValue).AppendLine();
            }

            this.Summary = summaryBuilder.ToString();
        }

        /// <summary>
        /// Reads the view model configuration.
        /// </summary>
        /// <param name="configuration">The configuration to apply.</param>
        public override void ReadConfiguration(string configuration)
        {
            var actualConfiguration = this.GetActualConfiguration(configuration);

            // Replaced on every call, so a later configuration discards earlier entries; duplicate
            // keys are kept and would list the same variable twice.
            this.variables = new List<KeyValuePair<string, string>>();
            foreach (var kv in actualConfiguration)
            {
                string key = kv.Item1;
                string value = kv.Item2;
                this.variables.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        /// <summary>
        /// Gets a value indicating the installation summary.
        /// </summary>
        /// <value>A string value containing the installation summary.</value>
        public string Summary
        {
            get { return this.summary; }
            set
            {
                // Equal values raise no PropertyChanged, so reactivating with identical settings
                // leaves the view untouched.
                if (this.summary == value)
                {
                    return;
                }

                this.summary = value;
                this.RaisePropertyChanged("Summary");
            }
        }

        /// <summary>
        /// Initializes the view model commands.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<GARVERENCommand> InitializeMaskCommands()
        {
            yield return new GARVERENCommand(this.InstallCommand_Executed)
            {
                ControlCaption = Resources.Install
            };

            yield return new GARVERENCommand(this.ExitCommand_Executed)
            {
                ControlCaption = Resources.Cancel
            };
        }

        /// <summary>
        /// Formats a variable value.
        /// </summary>
        /// <param name="variableName">The variable name.</param>
        /// <param name="variableValue">The variable value.</param>
        protected virtual string FormatVariableValue(string variableName, string variableValue)
        {
            // The default returns the value unchanged.
            return variableValue;
        }

        private void InstallCommand_Executed(object obj)
        {
            this.RequestMaskTransition("Install");
        }

        private void ExitCommand_Executed(object obj)
        {
            this.RequestMaskTransition("Cancel");
        }
    }
}

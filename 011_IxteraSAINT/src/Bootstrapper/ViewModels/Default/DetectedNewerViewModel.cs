/*
 * Shows the notice that a newer version is already installed and offers a single Close command
 * that requests the Exit transition. It needs no bootstrapper engine access and overrides neither
 * ReadConfiguration nor OnDialogMaskActivated, so its MEF constructor takes no arguments.
 */
namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using Ixtera.GARVEREN.Commands;
    using Ixtera.SAINT.Bootstrapper.Extensibility;
    using Ixtera.SAINT.Resources;

    /// <summary>
    /// View model for the detect newer version dialog mask.
    /// </summary>
    [Export(typeof(IDialogMaskViewModel))]
    public class DetectedNewerViewModel : DialogMaskBase
    {
        /// <summary>
        /// Filled once in the constructor with the single Close command and never replaced.
        /// </summary>
        private ICollection<GARVERENCommand> maskCommands;

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectedNewerViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public DetectedNewerViewModel()
            : this("Default.DetectedNewer")
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DetectedNewerViewModel"/> class.
        /// </summary>
        /// <param name="maskId">The dialog mask id.</param>
        protected DetectedNewerViewModel(string maskId)
            : base(maskId)
        {
            // Initialize mask commands
            this.maskCommands = new List<GARVERENCommand>(this.InitializeCommands());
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
        /// Initializes the commands.
        /// </summary>
        /// <returns>A collection of <see cref="GARVERENCommand"/> objects providing the commands.</returns>
        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            // This is the only command, so it is the sole entry in MaskCommands for this mask.
            yield return new GARVERENCommand(this.ExitCommand_Executed)
            {
                ControlCaption = Resources.Close
            };
        }

        private void ExitCommand_Executed(object obj)
        {
            // Requests Exit rather than the Cancel name used by the other masks' cancel commands.
            this.RequestMaskTransition("Exit");
        }
    }
}

/*
 * Offers two commands on the restart-required mask, restart now and restart later. Both end the
 * dialog through the "Exit" transition after recording the choice in RestartRequested on the
 * shared WixBootstrapper. The commands are built in the protected constructor, before the public
 * constructor stores the bootstrapper. This works because the command actions read the field only
 * when a command is executed.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    /// <summary>
    /// Handles the display and functionality of the restart-required mask.
    /// </summary>
    [Export(typeof(IDialogMaskViewModel))]
    public class RestartRequiredViewModel : DialogMaskBase
    {
        #region Fields
        
        /// <summary>
        /// Assigned only in the public constructor, after the commands already exist; it is read
        /// only when a command runs.
        /// </summary>
        private readonly WixBootstrapper bootstrapperApplication;
        private ICollection<GARVERENCommand> maskCommands;
        
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="RestartRequiredViewModel"/>
        /// </summary>
        /// <param name="bootstrapperApplication">The <see cref="WixBootstrapper"/> instance managing the boostrap and UI process.</param>
        [ImportingConstructor]
        public RestartRequiredViewModel(WixBootstrapper bootstrapperApplication)
            : this("Default.RestartRequired")
        {
            this.bootstrapperApplication = bootstrapperApplication;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestartRequiredViewModel" /> class.
        /// </summary>
        /// <param name="maskId">The identifier of the mask.</param>
        protected RestartRequiredViewModel(string maskId)
            : base(maskId)
        {
            // The List constructor enumerates the iterator at once, so both commands exist when
            // construction ends, with restart now first and restart later second.
            this.maskCommands = new List<GARVERENCommand>(this.InitializeCommandsOnRestartRequired());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Commands available on the main application mask.
        /// </summary>
        /// <value>
        /// The commands.
        /// </value>
        public override ICollection<GARVERENCommand> MaskCommands
        {
            get
            {
                return this.maskCommands;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Initializes the commands if restart is required.
        /// </summary>
        /// <returns>A set of command.</returns>
        private IEnumerable<GARVERENCommand> InitializeCommandsOnRestartRequired()
        {
            // Each action sets the flag before requesting Exit, so RestartRequested already holds
            // the user's choice when the transition is requested; the two commands differ only in
            // the value written.
            yield return new GARVERENCommand(_ =>
                                            {
                                                this.bootstrapperApplication.RestartRequested = true;
                                                this.RequestMaskTransition("Exit");
                                            })
                             {
                                 ControlCaption = Resources.Resources.RestartNow
                             };

            yield return new GARVERENCommand(_ =>
                                            {
                                                // Writing false explicitly, instead of leaving the
                                                // flag alone, overwrites any true value stored
                                                // earlier on the same bootstrapper.
                                                this.bootstrapperApplication.RestartRequested = false;
                                                this.RequestMaskTransition("Exit");
                                            })
                             {
                                 ControlCaption = Resources.Resources.RestartLater
                             };
        }

        #endregion
    }
}

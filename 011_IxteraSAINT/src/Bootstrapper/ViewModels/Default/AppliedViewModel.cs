/*
 * View model for the completion mask. Each time the mask is activated, it reads RestartRequested
 * on the shared WixBootstrapper and chooses a message and a set of commands. If no restart is
 * needed, it offers only Close. If a restart is needed, it offers Restart Now and Restart Later,
 * and each sets the flag before requesting the Exit transition.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    [Export(typeof(IDialogMaskViewModel))]
    public class AppliedViewModel : DialogMaskBase
    {
        private readonly WixBootstrapper bootstrapperApplication;
        private string successMessage;
        private ICollection<GARVERENCommand> maskCommands;
        
        /// <summary>
        /// The chained constructor runs first, so the command list is empty before the application
        /// reference is stored.
        /// </summary>
        [ImportingConstructor]
        public AppliedViewModel(WixBootstrapper bootstrapperApplication)
            : this("Default.Applied")
        {           
            this.bootstrapperApplication = bootstrapperApplication;
        }

        protected AppliedViewModel(string maskId)
            : base(maskId)
        {
            this.maskCommands = new List<GARVERENCommand>();
        }

        public override ICollection<GARVERENCommand> MaskCommands
        {
            get { return this.maskCommands; }
        }

        public override void OnDialogMaskActivated()
        {
            IEnumerable<GARVERENCommand> commands;

            // The flag is read at activation, so a restart requested after this point is not
            // reflected until the mask is activated again.
            if (bootstrapperApplication.RestartRequested)
            {
                this.SuccessMessage = Resources.Resources.RestartRequiredMessage;
                commands = this.InitializeCommandsOnRestartRequired();
            }
            else
            {
                this.SuccessMessage = Resources.Resources.InstallationStateAppliedInfoText;
                commands = this.InitializeCommandsOnCompletedSuccessful();
            }

            // The flag is cleared once it has been read, so it is true again only if the user
            // picks Restart Now.
            bootstrapperApplication.RestartRequested = false;

            // The list is replaced rather than changed, so bindings see the new commands only
            // through the MaskCommands notification.
            this.maskCommands = new List<GARVERENCommand>(commands);
            this.RaisePropertyChanged("MaskCommands");
        }

        public string SuccessMessage
        {
            get
            {
                return this.successMessage;
            }

            set
            {
                // Setting the same message again raises no notification.
                if (this.successMessage == value)
                    return;

                this.successMessage = value;
                this.RaisePropertyChanged("SuccessMessage");
            }
        }

        private IEnumerable<GARVERENCommand> InitializeCommandsOnCompletedSuccessful()
        {
            yield return
                new GARVERENCommand(a => base.RequestMaskTransition("Exit"))
                {                    
                    ControlCaption = Resources.Resources.Close
                };
        }

        private IEnumerable<GARVERENCommand> InitializeCommandsOnRestartRequired()
        {
            yield return
                new GARVERENCommand(
                    a =>
                        {
                            // The flag is set before Exit is requested, so it is already true when
                            // the transition starts.
                            bootstrapperApplication.RestartRequested = true;
                            base.RequestMaskTransition("Exit");
                        })
                {
                    ControlCaption = Resources.Resources.RestartNow
                };

            yield return
                new GARVERENCommand(
                    a =>
                    {
                        // The flag is cleared explicitly, so it is false when the transition
                        // starts even if it was set earlier.
                        bootstrapperApplication.RestartRequested = false;
                        base.RequestMaskTransition("Exit");
                    })
                {
                    ControlCaption = Resources.Resources.RestartLater
                };
        }
    }
}

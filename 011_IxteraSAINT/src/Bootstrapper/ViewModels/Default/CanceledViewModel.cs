/*
 * Shows the screen reached after an install is canceled, with a single Close command that requests
 * the Exit transition. The command list is built once in the constructor and is returned unchanged
 * by MaskCommands.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    [Export(typeof(IDialogMaskViewModel))]
    public class CanceledViewModel : DialogMaskBase
    {
        #region Fields (1)

        private ICollection<GARVERENCommand> _maskCommands;

        #endregion Fields
        #region Constructors (2)

        [ImportingConstructor]
        public CanceledViewModel()
            : this("Default.Canceled")
        {
        }

        protected CanceledViewModel(string maskId)
            : base(maskId)
        {
            _maskCommands = new List<GARVERENCommand>(this.InitializeCommands());
        }

        #endregion Constructors
        #region Properties (1)

        public override ICollection<GARVERENCommand> MaskCommands => _maskCommands;

        #endregion Properties

        #region Methods (1)

        // Private Methods (1) 

        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            // Exit is the only transition this mask requests; the button caption comes from the
            // shared Close resource.
            yield return new GARVERENCommand(obj => RequestMaskTransition("Exit"))
            {
                ControlCaption = Resources.Resources.Close
            };
        }

        #endregion Methods
    }
}

/*
 * Records where the screen should go next and exposes one command that goes there. The constructor
 * builds the command list once. Activation stores the incoming transition, configuration may set
 * an override, and MoveNext picks from these in that order when the command runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Views;
using Ixtera.SAINT.Controls;
using Ixtera.SAINT.Icons;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.ViewModels;

namespace Ixtera.SAINT.Bootstrapper.ViewModels
{
    public abstract class PassThroughDialogMaskBase : DialogMaskBase
    {
        private readonly string defaultTransition;
        private string entryTransition;
        private List<GARVERENCommand> maskCommands;
        private string outputTransition;

        protected PassThroughDialogMaskBase(string id, string defaultTransition)
            : base(id)
        {
            this.defaultTransition = defaultTransition;
            // The iterator is enumerated here, so the command is created once for each instance.
            maskCommands = new List<GARVERENCommand>(InitializeCommands());
        }

        public override ICollection<GARVERENCommand> MaskCommands
        {
            get { return maskCommands; }
        }

        public override void OnDialogMaskActivated(string transition)
        {
            entryTransition = transition;
            base.OnDialogMaskActivated(transition);
        }

        public override void ReadConfiguration(string configuration)
        {
            var options = GetActualConfiguration(configuration);

            string result = options
                .Where(it => it.Item1 == "OutputTransition")
                .Select(it => it.Item2)
                .FirstOrDefault();

            // A blank or missing value keeps any earlier override, because the field is never
            // reset.
            if (!string.IsNullOrWhiteSpace(result))
            {
                outputTransition = result;
            }

            base.ReadConfiguration(configuration);
        }

        /// <summary>
        /// The ?? operator skips only null, so an empty entry transition still wins over the
        /// default.
        /// </summary>
        protected void MoveNext()
        {
            //Next mask
            RequestMaskTransition(outputTransition ?? entryTransition ?? defaultTransition);
        }

        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            yield return new GARVERENCommand(_ => MoveNext())
            {
                ControlCaption = Resources.Resources.Next
            };
        }
    }
}

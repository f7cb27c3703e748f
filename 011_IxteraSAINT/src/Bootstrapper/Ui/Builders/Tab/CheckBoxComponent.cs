/*
 * Holds a caption and a WiX variable name given at construction, and turns them into a
 * CheckBoxViewModel when the settings tab is built. The pair is forwarded unchanged, so each Build
 * call creates a new view model from the same values.
 */
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab
{
    internal class CheckBoxComponent : IBuilderComponent
    {
        private readonly string caption;

        private readonly string wixVariable;

        public CheckBoxComponent(string caption, string wixVariable)
        {
            this.caption = caption;
            this.wixVariable = wixVariable;
        }

        public ISaintSettingComponent Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            return new CheckBoxViewModel(wizard, bootstrapper, caption, wixVariable);
        }
    }
}

/*
 * Creates a DirectorySelectViewModel for the wizard and bootstrapper; it holds no state of its
 * own.
 */
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab
{
    internal class DirectoryBuilderComponent : IBuilderComponent
    {
        public ISaintSettingComponent Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            return new DirectorySelectViewModel(wizard, bootstrapper);
        }
    }
}

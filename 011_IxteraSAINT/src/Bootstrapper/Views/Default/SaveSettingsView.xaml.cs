/*
 * Registers SaveSettingsViewModel through the export attribute with ViewType left unset; the class
 * itself has no members.
 */
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewModelType=typeof(SaveSettingsViewModel))]
    public class SaveSettingsView
    {
    }
}

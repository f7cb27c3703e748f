/*
 * Registers LoadSettingsViewModel through DialogMaskViewExport without a ViewType. The class is
 * empty and not a control, and it loads no markup.
 */
using System.ComponentModel.Composition;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewModelType = typeof (LoadSettingsViewModel))]
    public class LoadSettingsView
    {
        public LoadSettingsView()
        {
        }
    }
}

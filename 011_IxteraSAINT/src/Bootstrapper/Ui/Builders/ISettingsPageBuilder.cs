/*
 * Builds a settings page; AddTab takes a tab name and returns a TabBuilder.
 */
using Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    public interface ISettingsPageBuilder
    {
        TabBuilder AddTab(string tabName);
    }
}

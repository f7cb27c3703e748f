/*
 * How the installer runs: install, upgrade or uninstall, numbered 0 to 2.
 */
namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    public enum LaunchType
    {
        Install = 0,
        Upgrade = 1,
        Uninstall = 2,
    }
}


namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Finish
{
    public enum ExitType
    {
        /// <summary>
        /// Restart wizard to install/upgrade/uninstall process
        /// </summary>
        StartWizard,

        /// <summary>
        /// Open an instructions file
        /// </summary>
        ReadWelcome,

        /// <summary>
        /// Open object that is the result of install/upgrade/uninstall
        /// </summary>
        OpenSoftware,

        /// <summary>
        /// Open a folder item in windows explorer
        /// </summary>
        OpenFolder
    }
    public enum FinishType
    {
        Install, Uninstall, Upgrade
    }
}

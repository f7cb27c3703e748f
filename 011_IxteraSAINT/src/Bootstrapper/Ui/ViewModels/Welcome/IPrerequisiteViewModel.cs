using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Validation;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome
{
    /// <summary>
    /// View Model for Prerequisites component.
    /// </summary>
    interface IPrerequisiteViewModel
    {
        /// <summary>
        /// Validator class.
        /// </summary>
        PrerequisiteValidator Validator { get; }
        /// <summary>
        /// Summary prerequisites text.
        /// </summary>
        string PrerequisitesText { get; set; }
        /// <summary>
        /// Summary result.
        /// </summary>
        ValidationResultType ResultType { get; set; }
    }

    /// <summary>
    /// Allowed types of installation types.
    /// </summary>
    public enum InstallType
    {
        Client = 0x00,
        Server = 0x01,
        ClientServer = 0x02,
    }

    /// <summary>
    /// UI result type.
    /// </summary>
    public enum ValidationResultType
    {
        Success = 0x00,
        Warning = 0x01,
        Error = 0x02,
    }
}

/*
 * Configuration validation outcome, with values Success 0, Warning 1, Error 2.
 */
namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    internal enum ConfigValidationResultType
    {
        Success = 0,
        Warning = 1,
        Error = 2,
    }
}

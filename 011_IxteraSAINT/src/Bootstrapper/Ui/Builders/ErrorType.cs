/*
 * Error codes with fixed, non-contiguous values: None is 0, the others 5, 6, 7, 10 and 50.
 */
namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    internal enum ErrorType
    {
        None = 0,
        NoConfigurationFile = 5,
        NoConfigurationClass = 6,
        NoConfigMethod = 7,
        NoEulaFound = 10,
        EulaMissing = 50,
    }
}

/*
 * Severity levels for validation errors; Error is 0, the default value.
 */
namespace Ixtera.GARVEREN.Validation
{
    /// <summary>
    /// The severity of a validation error
    /// </summary>
    public enum ValidationSeverity
    {
        Error,
        Warning,
        Info
    }
}

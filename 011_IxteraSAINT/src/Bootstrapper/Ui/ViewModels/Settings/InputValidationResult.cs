using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings
{
  /// <summary>
  /// A validation result used by the SaintSettingsViewModel
  /// </summary>
  public class InputValidationResult
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InputValidationResult"/> class.
    /// </summary>
    /// <param name="isValidate"></param>
    /// <param name="errorText"></param>
    public InputValidationResult (bool isValidate, string errorText = "")
    {
      IsValid = isValidate;
      ErrorText = errorText ?? "";
    }

    /// <summary>
    /// The error message in case IsValide == false
    /// </summary>
    /// <value>The error text.</value>
    public string ErrorText { get; }

    /// <summary>
    /// Flag indicating whether validation of input succeeded (true) or failed (false).
    /// </summary>
    /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
    public bool IsValid { get; }

    /// <summary>
    /// Creates a result indicating invalid input.
    /// </summary>
    /// <param name="errorText">The error text.</param>
    /// <returns></returns>
    public static InputValidationResult InvalidResult (string errorText)
    {
      return new InputValidationResult (false, errorText);
    }

    /// <summary>
    /// Creates a result indicating valid input
    /// </summary>
    /// <returns></returns>
    public static InputValidationResult ValidResult()
    {
      return new InputValidationResult(true);
    }
  }
}

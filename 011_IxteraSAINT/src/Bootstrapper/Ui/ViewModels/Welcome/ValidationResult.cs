namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome
{
  /// <summary>
  ///   A validation result.
  /// </summary>
  public class ValidationResult
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="ValidationResult" /> class.
    /// </summary>
    /// <param name="validationResultType">The validation result type.</param>
    /// <param name="prerequisitesText">The prerequisites text.</param>
    public ValidationResult (
      ValidationResultType validationResultType,
      string prerequisitesText)
    {
      this.ValidationResultType = validationResultType;
      this.PrerequisitesText = prerequisitesText;
    }

    /// <summary>
    ///   Gets a successful validation result.
    /// </summary>
    /// <value>
    ///   The success.
    /// </value>
    public static ValidationResult Success
    {
      get { return new ValidationResult (ValidationResultType.Success, string.Empty); }
    }

    /// <summary>
    ///   Gets the prerequisites text.
    /// </summary>
    /// <value>
    ///   The prerequisites text.
    /// </value>
    public string PrerequisitesText { get; }

    /// <summary>
    ///   Gets the type of the validation result.
    /// </summary>
    /// <value>
    ///   The type of the validation result.
    /// </value>
    public ValidationResultType ValidationResultType { get; }

    /// <summary>
    ///   Creates an error validation result with the specified error text.
    /// </summary>
    /// <param name="errorText">The error text.</param>
    /// <returns>An error validation result.</returns>
    public static ValidationResult CreateError (string errorText)
    {
      return new ValidationResult (ValidationResultType.Error, errorText);
    }

    /// <summary>
    ///   Creates a warning validation result with the specified warning text.
    /// </summary>
    /// <param name="warningText">The warning text.</param>
    /// <returns>A warning validation result.</returns>
    public static ValidationResult CreateWarning (string warningText)
    {
      return new ValidationResult (ValidationResultType.Warning, warningText);
    }

    public override bool Equals(object obj)
    {
      return this.Equals(obj as ValidationResult);
    }

    public override int GetHashCode ()
    {
      return this.ValidationResultType.GetHashCode () + (PrerequisitesText?.GetHashCode () ?? 0) ;
    }

    bool Equals(ValidationResult other)
    {
      return other != null && other.ValidationResultType == this.ValidationResultType && other.PrerequisitesText == PrerequisitesText;
    }
  }
}

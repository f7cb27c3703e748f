using System.Collections.Generic;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings
{
  /// <summary>
  ///   Wrapper for <see cref="T:List`1"/> that adds convenience methods to ease creating drop down lists.
  /// </summary>
  /// <seealso cref="System.Collections.Generic.List{Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings.DropDownItem}" />
  public class DropDownList : List<DropDownItem>
  {
    /// <summary>
    /// Adds the specified caption.
    /// </summary>
    /// <param name="caption">The caption.</param>
    /// <param name="value">The value.</param>
    public void Add(string caption, string value)
    {
      this.Add(new DropDownItem (caption, value));
    }
  }
}

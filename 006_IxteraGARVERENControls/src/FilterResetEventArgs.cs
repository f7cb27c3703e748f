using System;

namespace Ixtera.GARVEREN.Controls
{
  /// <summary>
  ///   Event args for filters which has been resetted.
  /// </summary>
  public class FilterResetEventArgs : EventArgs
  {
    /// <inheritdoc />
    internal FilterResetEventArgs() { }
  }
}

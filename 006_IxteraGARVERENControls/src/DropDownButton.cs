namespace Ixtera.GARVEREN.Controls
{
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// The toggle part of a <see cref="SplitButton"/> that opens its drop-down.
    /// </summary>
    public class DropDownButton : ToggleButton
    {
    }
}

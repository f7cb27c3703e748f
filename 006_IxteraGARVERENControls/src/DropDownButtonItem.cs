namespace Ixtera.GARVEREN.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// An item of a drop-down list that is a button and owns a command.
    /// </summary>
    public class DropDownButtonItem : Button
    {
    }
}

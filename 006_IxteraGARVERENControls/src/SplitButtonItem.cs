using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Represents an item of list in the pick button control which is also a button and command owner.
    /// </summary>
    public class SplitButtonItem : DropDownButtonItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SplitButtonItem"/> class.
        /// </summary>
        public SplitButtonItem()
        {
        }
    }
}

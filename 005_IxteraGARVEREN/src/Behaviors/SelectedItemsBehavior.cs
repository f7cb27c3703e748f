/*
 * Keeps a caller-supplied list equal to a MultiSelector's SelectedItems by rebuilding the list on
 * each SelectionChanged. Changes the caller makes to the list are not pushed back to the selector.
 */
#region Using

using System.Collections;
using System.Windows.Controls.Primitives;

#endregion

namespace Ixtera.GARVEREN.Behaviors
{
    public class SelectedItemsBehavior
    {
        private readonly IList boundList;
        private readonly MultiSelector multiSelector;

        public SelectedItemsBehavior(MultiSelector multiSelector, IList boundList)
        {
            this.boundList = boundList;
            this.multiSelector = multiSelector;
            // The selector's event holds a reference to this object, which therefore lives as long
            // as the selector does; nothing unsubscribes it.
            this.multiSelector.SelectionChanged += this.OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clearing and then refilling copies the items in SelectedItems order, and an empty
            // selection leaves the list empty. A read-only or fixed-size list throws
            // NotSupportedException here.
            this.boundList.Clear();
            foreach (object t in this.multiSelector.SelectedItems)
            {
                this.boundList.Add(t);
            }
        }
    }
}

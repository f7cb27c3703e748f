using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ixtera.GARVEREN.Collections;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Data representation of <see cref="MetaColumnSortItem" />
    /// </summary>
    public class MetaColumnSortItem : INotifyPropertyChanged
    {
        private ListSortDirection sortDirection;

        public MetaColumnSortItem()
        {
            SortDirection = ListSortDirection.Ascending;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Item label displayed in <see cref="SortListBox" />.
        /// </summary>
        public object HeaderLabel { get; set; }

        /// <summary>
        ///     True, if this item is selected
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        ///     Item label displayed in <see cref="SortControl" />. Defaults to <see cref="HeaderLabel" /> if not set.
        /// </summary>
        public object ListLabel { get; set; }

        /// <summary>
        ///     Name of the property that should be sorted
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        ///     Comparer to sort items with
        /// </summary>
        public IListSortComparer SortComparer { get; set; }

        /// <summary>
        ///     Defines item's sort direction
        /// </summary>
        public ListSortDirection SortDirection
        {
            get { return sortDirection; }
            set
            {
                if (value != sortDirection)
                {
                    sortDirection = value;
                    RaisePropertyChanged();
                }
            }
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

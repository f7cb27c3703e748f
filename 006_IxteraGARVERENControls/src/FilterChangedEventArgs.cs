namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// EventArgs for the <see cref="FilterPanel.FilterChanged"/> event.
    /// </summary>
    public class FilterChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Creates an instance of the  <see cref="FilterChangedEventArgs"/> class.
        /// </summary>
        /// <param name="filterPredicate">The new filter predicate</param>
        internal FilterChangedEventArgs(System.Predicate<object> filterPredicate)
        {
            this.FilterPredicate = filterPredicate;
        }

        /// <summary>
        /// The current filter predicate
        /// </summary>
        public System.Predicate<object> FilterPredicate
        {
            get;
        }


    }
}

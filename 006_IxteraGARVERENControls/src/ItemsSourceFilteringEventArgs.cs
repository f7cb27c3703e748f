namespace Ixtera.GARVEREN.Controls
{
    using System;

    /// <summary>
    /// Raised for each item the <see cref="FilterControl"/> filters; a handler may change IsFiltered.
    /// </summary>
    public class ItemsSourceFilteringEventArgs : EventArgs
    {
        public ItemsSourceFilteringEventArgs(object item, bool isFiltered)
        {
            this.Item = item;
            this.IsFiltered = isFiltered;
        }

        public bool IsFiltered { get; set; }

        public object Item { get; }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// EventArgs for the <see cref="FilterPanel.SaveAsFavoriteClick"/> event.
    /// </summary>
    public class SaveAsFavoriteClickEventArgs : System.EventArgs
    {
        /// <summary>
        /// Creates an instance of the  <see cref="SaveAsFavoriteClickEventArgs"/> class.
        /// </summary>
        /// <param name="filterFavorites">The filter favorites</param>
        internal SaveAsFavoriteClickEventArgs(IEnumerable<FilterFavorite> filterFavorites)
        {
            this.FilterFavorites = filterFavorites.ToList().AsReadOnly();
        }

        /// <summary>
        /// The name of the new filter favorite
        /// </summary>
        public string FavoriteName
        {
            get;
            set;
        }

        /// <summary>
        /// All filter favorites
        /// </summary>
        public ReadOnlyCollection<FilterFavorite> FilterFavorites
        {
            get;
        }


    }
}

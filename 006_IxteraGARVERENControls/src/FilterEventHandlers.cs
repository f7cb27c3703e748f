/*
 * Declares the handler signatures for the filter-changed, filter-reset and save-as-favourite-click
 * events, each taking a sender and its own argument type.
 */
namespace Ixtera.GARVEREN.Controls
{
    public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);

    public delegate void FilterResetEventHandler(object sender, FilterResetEventArgs e);

    public delegate void SaveAsFavoriteClickEventHandler(object sender, SaveAsFavoriteClickEventArgs e);
}

/*
 * Contract for a back and forward history of navigation entries, linked to the INavigateAsync
 * target it navigates through.
 */
namespace Ixtera.GARVEREN.Regions
{
    public interface IRegionNavigationJournal
    {
        IRegionNavigationJournalEntry CurrentEntry { get; }
        INavigateAsync NavigationTarget { get; set; }

        void Clear();
        bool CanGoBack { get; }
        void GoBack();
        bool CanGoForward { get; }
        void GoForward();
        void RecordNavigation(IRegionNavigationJournalEntry entry);
    }
}

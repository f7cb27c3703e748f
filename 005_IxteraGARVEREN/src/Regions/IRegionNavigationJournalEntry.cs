/*
 * Contract for one journal entry, which records only the Uri that was navigated to.
 */
using System;

namespace Ixtera.GARVEREN.Regions
{
    public interface IRegionNavigationJournalEntry
    {
        Uri Uri { get; set; }
    }
}

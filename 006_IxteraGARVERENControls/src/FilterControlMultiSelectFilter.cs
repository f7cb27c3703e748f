/*
 * Filters a list by letting the user pick several values from a list box. An item passes when its
 * converted property value equals one of the picked values under FilterValueComparer. When
 * AutoGenerateFilterItems is on, OnItemsSourceChanged rebuilds FilterItems from the source's
 * converted values, drops values that are gone, appends new ones and sorts the list box ascending.
 * List box selection changes become the filter value as a List<object>, or null when nothing is
 * picked, and filter value changes are pushed back into the selection. Every path that writes the
 * selection detaches the SelectionChanged handler first and reattaches it afterwards, so a
 * programmatic selection never feeds back into SetFilterValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
  /// <summary>
  ///   A filter which enables a list of possible values which can be selected to be filtered.
  /// </summary>
  [TemplatePart( Name = nameof(PART_FilterSelectionBox), Type = typeof( ListBox ))]
  public class FilterControlMultiSelectFilter : FilterControlFilter
  {
    #region Constructors and Destructors

    static FilterControlMultiSelectFilter()
    {
      // The default comparer matches by ToString text, so a picked value and a property value of
      // different types but the same text count as equal. A null on either side never matches.
      FilterValueComparerProperty = DependencyProperty.Register("FilterValueComparer", typeof( IEqualityComparer ), typeof( FilterControlMultiSelectFilter ), new PropertyMetadata( new StringEqualsComparer() ));
      // The change callback turns auto-generation off whenever a non-null FilterItems is assigned.
      FilterItemsProperty = DependencyProperty.Register( "FilterItems", typeof(IEnumerable), typeof( FilterControlMultiSelectFilter ), new PropertyMetadata( null, FilterItemsPropertyChangedCallback ) );
      AutoGenerateFilterItemsProperty =DependencyProperty.Register( "AutoGenerateFilterItems", typeof(bool), typeof( FilterControlMultiSelectFilter ), new PropertyMetadata( true ) );
      DefaultStyleKeyProperty.OverrideMetadata( typeof( FilterControlMultiSelectFilter ), new FrameworkPropertyMetadata( typeof( FilterControlMultiSelectFilter ) ) );
    }

    #endregion

    #region Fields and Constants

    public static readonly DependencyProperty FilterValueComparerProperty;
    public static readonly DependencyProperty FilterItemsProperty;
    public static readonly DependencyProperty AutoGenerateFilterItemsProperty;

    /// <summary>
    /// The SortDescription has no PropertyName, so list box items are sorted by the items
    /// themselves, ascending. One instance is kept so the same description can later be found in
    /// SortDescriptions and removed.
    /// </summary>
    private readonly SortDescription sortDescription = new SortDescription { Direction = ListSortDirection.Ascending };

    #endregion

    #region Properties

    public FilterControlMultiSelectFilter()
    {
      // Assigning FilterItems here runs the change callback, which sets AutoGenerateFilterItems to
      // false. The next line turns it back on, so the order of these two lines matters.
      FilterItems = new ObservableCollection<object>();
      AutoGenerateFilterItems = true;
    }

    /// <summary>
    /// When true, OnItemsSourceChanged rebuilds FilterItems from the items source. Assigning a
    /// non-null FilterItems switches it off.
    /// </summary>
    public bool AutoGenerateFilterItems
    {
      get
      {
        return (bool)GetValue(AutoGenerateFilterItemsProperty);
      }
      set
      {
        SetValue(AutoGenerateFilterItemsProperty, value);
      }
    }
    /// <summary>
    ///   An IEnumberable which contains the available filter items which are displayed below the header.
    /// </summary>
    public IEnumerable FilterItems
    {
      get
      {
        return (IEnumerable)GetValue(FilterItemsProperty);
      }
      set
      {
        SetValue(FilterItemsProperty, value);
      }
    }

    /// <summary>
    ///   An instance of <see cref="IEqualityComparer" /> which is used to determine whether two filter items are equal.
    /// </summary>
    public IEqualityComparer FilterValueComparer
    {
      get
      {
        return (IEqualityComparer)GetValue(FilterValueComparerProperty);
      }
      set
      {
        SetValue(FilterValueComparerProperty, value);
      }
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // The list box is required; a template without it throws instead of running without a
      // selection.
      PART_FilterSelectionBox = GetTemplateChild("PART_FilterSelectionBox") as ListBox;
      if (PART_FilterSelectionBox == null)
      {
        throw new NullReferenceException("PART_FilterSelectionBox");
      }

      PART_FilterSelectionBox.SelectionChanged += PART_FilterSelectionBoxSelectionChanged;
      // Restores the selection for a filter value that was set before the template was applied.
      UpdateListBoxSelection();
    }

    /// <inheritdoc />
    public override void ResetFilter()
    {
      base.ResetFilter();

      // Before the template is applied there is nothing to deselect.
      if (PART_FilterSelectionBox != null)
      {
        // Attempt to avoid infinite loop by unsubscribing to selection changed event while deselecting list box items.
        PART_FilterSelectionBox.SelectionChanged -= PART_FilterSelectionBoxSelectionChanged;

        PART_FilterSelectionBox.SelectedItems.Clear();

        PART_FilterSelectionBox.SelectionChanged += PART_FilterSelectionBoxSelectionChanged;
      }
    }

    #endregion

    #region Properties and Indexers

    /// <summary>
    ///   The part which displays all filter items and which is highlighted if the respective item is contained inside the
    ///   current filter value.
    /// </summary>
    protected ListBox PART_FilterSelectionBox
    {
      get;
      private set;
    }

    #endregion

    #region Methods

    /// <inheritdoc />
    protected override void FilterValueChanged(DependencyPropertyChangedEventArgs args)
    {
      UpdateListBoxSelection();
    }

    /// <inheritdoc />
    protected override bool FindInObject(object obj)
    {
      // Any value that is not a List<object>, including null, lets every item pass.
      List<object> filterItems = FilterValue as List<object>;
      if(filterItems == null)
      {
        return true;
      }

      // While values are picked, an item whose converted value is null is filtered out. Example:
      // with picks "A" and "B", an item converting to "B" passes and one converting to "C" does
      // not.
      var propertyValue = GetConvertedPropertyValue(obj);
      if (propertyValue != null &&
          filterItems.Any(item => FilterValueComparer.Equals(item, propertyValue)))
      {
        return true;
      }

      return false;
    }

    /// <inheritdoc />
    protected override string FormatFilterValuePreview(object filterValue)
    {
      // Example: picks 1 and 2 give the preview "1, 2". An empty list or a non-list value gives
      // null.
      List<object> filterItems = filterValue as List<object>;
      if(filterItems != null && filterItems.Any())
      {
        StringBuilder filterValues = new StringBuilder();
        foreach(object item in filterItems)
        {
          // And use a comma as a separator.
          filterValues.Append(item + ", ");
        }
        // Remove last comma.
        filterValues.Remove(filterValues.Length - 2, 2);
        return filterValues.ToString();
      }

      return null;
    }

    protected internal override void SetState(FilterState filterState)
    {
      // Picks not among the current list box items are dropped before the base applies the state,
      // so a restored favourite cannot select values that no longer exist.
      AdjustFilterValueToExistingItems( filterState );
      base.SetState( filterState );
    }

    protected override  string GetId()
    {
      // The id is the control's Name joined to the base id with an underscore.
      return Name + "_" + base.GetId();
    }

    /// <inheritdoc />
    protected internal override void OnItemsSourceChanged(ICollectionView itemsSource)
    {
      base.OnItemsSourceChanged(itemsSource);

      if (ItemsSource != null)
      {
        if (AutoGenerateFilterItems)
        {
          if (PART_FilterSelectionBox != null)
          {
            // Detached while FilterItems is rebuilt, because removing bound items can change the
            // list box selection.
            PART_FilterSelectionBox.SelectionChanged -= PART_FilterSelectionBoxSelectionChanged;
          }

          // If FilterItems is not an IList, the cast gives null and both helpers return without
          // changes.
          var filterItems = FilterItems as IList;

          // Stale values are removed first. New values are then appended in source order and are
          // shown sorted by the sort description.
          RemoveOldValuesFromFilterCollection(ItemsSource.SourceCollection, filterItems);
          AddNewValuesToFilterCollection(ItemsSource.SourceCollection, filterItems);

          if(PART_FilterSelectionBox?.Items?.SortDescriptions != null &&
             !PART_FilterSelectionBox.Items.SortDescriptions.Contains( sortDescription ) )
          {
            PART_FilterSelectionBox.Items.SortDescriptions.Add( sortDescription );
          }

          if (PART_FilterSelectionBox != null)
          {
            PART_FilterSelectionBox.SelectionChanged += PART_FilterSelectionBoxSelectionChanged;
          }

          // Reselects the current picks among the regenerated items.
          UpdateListBoxSelection();
        }
        else if (PART_FilterSelectionBox?.Items?.SortDescriptions != null)
        {
          // With FilterItems supplied by hand, any sort added earlier is removed so the items keep
          // their given order.
          if (PART_FilterSelectionBox.Items.SortDescriptions.Contains(sortDescription))
          {
            PART_FilterSelectionBox.Items.SortDescriptions.Remove(sortDescription);
          }
        }

        if (FilterValue != null)
        {
          // Reapplies the current value against the new source.
          SetFilterValue(FilterValue);
        }
      }
    }

    /// <summary>
    ///   Disables generation of <see cref="FilterItems" /> if items are set.
    /// </summary>
    private static void FilterItemsPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      // Any non-null assignment, including the one in the constructor, disables auto-generation.
      // Assigning null leaves the flag unchanged.
      FilterControlMultiSelectFilter cntrl = dependencyObject as FilterControlMultiSelectFilter;
      if (cntrl != null && dependencyPropertyChangedEventArgs.NewValue != null)
      {
        cntrl.AutoGenerateFilterItems = false;
      }
    }

    private void AddNewValuesToFilterCollection(IEnumerable enumerable, IList filterItems)
    {
      if(enumerable == null || filterItems == null)
      {
        return;
      }

      // Contains uses the list's own equality, not FilterValueComparer, to avoid adding a value
      // twice.
      foreach (var item in enumerable)
      {
        var convertedValue = GetConvertedPropertyValue(item);
        if (!filterItems.Contains(convertedValue))
        {
          filterItems.Add(convertedValue);
        }
      }
    }

    private void PART_FilterSelectionBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListBox listBox = sender as ListBox;
      if (listBox != null)
      {
        List<object> filterValue = new List<object>();

        // The value is rebuilt from the selected items, in list order.
        foreach (var item in listBox.Items)
        {
          if(listBox.SelectedItems.Contains(item))
          {
            filterValue.Add(item);
          }
        }

        // An empty list would make FindInObject reject every item, because Any finds no match.
        // Null lets all items pass instead.
        if (filterValue.Count == 0)
        {
          filterValue = null;
        }

        SetFilterValue(filterValue);
      }
    }

    private void RemoveOldValuesFromFilterCollection(IEnumerable enumerable, IList filterItems)
    {
      if(enumerable == null || filterItems == null)
      {
        return;
      }

      // Removals are collected and applied after the loop, because removing from filterItems while
      // enumerating it would invalidate the enumeration.
      List<object> itemsToRemove = new List<object>();

      // Each filter item is checked against every converted source value, so the work grows with
      // the product of both counts.
      foreach (var item in filterItems)
      {
        bool found = false;
        foreach (var objectInList in enumerable)
        {
          var convertedValue = GetConvertedPropertyValue(objectInList);

          if (Equals(convertedValue, item))
          {
            found = true;

            break;
          }
        }

        if (found == false)
        {
          itemsToRemove.Add(item);
        }
      }

      foreach (var item in itemsToRemove)
      {
        filterItems.Remove(item);
      }
    }

    private void UpdateListBoxSelection()
    {
      if (PART_FilterSelectionBox == null)
      {
        return;
      }
      PART_FilterSelectionBox.SelectionChanged -= PART_FilterSelectionBoxSelectionChanged;

      // Clearing first makes the selection mirror the current value exactly. A null or non-list
      // value leaves nothing selected.
      PART_FilterSelectionBox.SelectedItems.Clear();
      List<object> filterValue = FilterValue as List<object>;
      if(filterValue != null)
      {
        foreach(var item in filterValue)
        {
          // Picks not present among the list box items are skipped.
          var index = PART_FilterSelectionBox.Items.IndexOf(item);
          if (index >= 0)
          {
            PART_FilterSelectionBox.SelectedItems.Add(PART_FilterSelectionBox.Items[index]);
          }
        }
      }

      PART_FilterSelectionBox.SelectionChanged += PART_FilterSelectionBoxSelectionChanged;
    }

    private void AdjustFilterValueToExistingItems(FilterState filterState)
    {
      // Before the template is applied there is no list to check against, so the state passes
      // through unchanged.
      if (PART_FilterSelectionBox == null)
      {
        return;
      }

      // Only list values are adjusted. Example: a saved value ["A", "Z"] with list items A and B
      // becomes ["A"]. If nothing matches, the value becomes null, which clears the filter.
      List<object> filterValue = filterState.Value as List<object>;
      if (filterValue != null)
      {
        List<object> items = new List<object>();

        foreach (var item in filterValue)
        {
          var index = PART_FilterSelectionBox.Items.IndexOf(item);
          if (index >= 0)
          {
            items.Add(item);
          }
        }

        filterState.Value = items;

        if (items.Count == 0)
        {
          filterState.Value = null;
        }
      }
    }

    #endregion

    #region Nested Types

    /// <summary>
    /// Compares by ToString text, so the integer 5 and the string "5" are equal.
    /// </summary>
    private class StringEqualsComparer : IEqualityComparer
    {
      #region Explicit Interface Methods

      bool IEqualityComparer.Equals(object x, object y)
      {
        return x != null && y != null && x.ToString().Equals(y.ToString());
      }

      int IEqualityComparer.GetHashCode(object obj)
      {
        return obj.GetHashCode();
      }

      #endregion
    }

    #endregion
  }
}

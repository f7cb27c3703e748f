/*
 * Saves and restores a DataGrid's column layout and sorting as a dictionary of string lists, one
 * list per aspect. The per-column lists follow the order of the Columns collection. Store reads
 * widths, display indices, visibility, matrix positions and the active sort from the grid. Restore
 * writes them back in a fixed order that ends with sorting. When the grid is a MetaDataGrid, a
 * meta sort item is saved and restored too. It is kept mutually exclusive with the ordinary sort
 * descriptions through the shared metaColumnSortItem and sortDescriptions fields and the two
 * change handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Ixtera.GARVEREN.Behaviors;
using Ixtera.GARVEREN.Settings;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
  /// <summary>
  /// Store always writes the width, index, visibility and sort lists, and the Store* flags are
  /// checked only when restoring. The exception is the matrix list, which is written only when
  /// StoreColumnMatrix and StoreColumnIndex are both true.
  /// </summary>
  public class DataGridSettingBehavior : SettingBehavior<System.Windows.Controls.DataGrid>
  {
    /// <summary>
    /// Defaults to true. Display indices are restored only when this and StoreColumnMatrix are both
    /// true.
    /// </summary>
    public static readonly DependencyProperty StoreColumnIndexProperty =
      DependencyProperty.Register(nameof(StoreColumnIndex), typeof(bool), typeof(DataGridSettingBehavior), new PropertyMetadata(true));

    /// <summary>
    /// Marked obsolete on its wrapper but still read. It must stay true, together with
    /// StoreColumnIndex, for display indices to be restored and for the matrix to be stored or
    /// restored.
    /// </summary>
    public static readonly DependencyProperty StoreColumnMatrixProperty =
      DependencyProperty.Register(nameof(StoreColumnMatrix), typeof(bool), typeof(DataGridSettingBehavior), new PropertyMetadata(true));

    /// <summary>
    /// Controls restoring both the ordinary sort descriptions and the meta sort item.
    /// </summary>
    public static readonly DependencyProperty StoreColumnSortInfosProperty =
      DependencyProperty.Register(nameof(StoreColumnSortInfos), typeof(bool), typeof(DataGridSettingBehavior), new PropertyMetadata(true));

    /// <summary>
    /// Restoring can only hide columns. Entries other than "1" set Hidden, while "1" leaves the
    /// column's current visibility unchanged.
    /// </summary>
    public static readonly DependencyProperty StoreColumnVisibilityProperty =
        DependencyProperty.Register(nameof(StoreColumnVisibility), typeof(bool), typeof(DataGridSettingBehavior), new PropertyMetadata(true));

    public static readonly DependencyProperty StoreColumnWidthProperty =
      DependencyProperty.Register(nameof(StoreColumnWidth), typeof(bool), typeof(DataGridSettingBehavior), new PropertyMetadata(true));

    private const string ColumnsWidthKey = "columnsWidth";
    private const string ColumnsIndexKey = "columnsIndex";
    private const string ColumnsVisibilityKey = "columnsVisibility";
    private const string ColumnsMatrixKey = "columnsMatrix";
    private const string ColumnsSortDescriptionKey = "columnsSortDescription";
    /// <summary>
    /// Key for the meta sort list, which is present in stored data only when the grid is a
    /// MetaDataGrid.
    /// </summary>
    protected const string ColumnsMetaSortDescription = "columnsMetaSortDescription";
    /// <summary>
    /// Last meta sort item known to be selected. It is kept while the selection is briefly null so
    /// the item can be re-marked, and it is cleared whenever ordinary sort descriptions take over.
    /// </summary>
    private MetaColumnSortItem metaColumnSortItem;
    /// <summary>
    /// Sort descriptions to re-apply: copied from the grid by Store, rebuilt by Restore, and set to
    /// null when a meta item is chosen. Null or empty means there is nothing to apply.
    /// </summary>
    private List<SortDescription> sortDescriptions;

    public bool StoreColumnIndex
    {
      get => (bool)GetValue(StoreColumnIndexProperty);
      set => SetValue(StoreColumnIndexProperty, value);
    }

    [Obsolete("Use StoreColumnIndex instead")]
    public bool StoreColumnMatrix
    {
      get => (bool)GetValue(StoreColumnMatrixProperty);
      set => SetValue(StoreColumnMatrixProperty, value);
    }

    public bool StoreColumnSortInfos
    {
      get => (bool)GetValue(StoreColumnSortInfosProperty);
      set => SetValue(StoreColumnSortInfosProperty, value);
    }

    public bool StoreColumnVisibility
    {
      get => (bool)GetValue(StoreColumnVisibilityProperty);
      set => SetValue(StoreColumnVisibilityProperty, value);
    }

    public bool StoreColumnWidth
    {
      get => (bool)GetValue(StoreColumnWidthProperty);
      set => SetValue(StoreColumnWidthProperty, value);
    }

    public override void Restore(object value)
    {
      if (MetaDataGrid != null)
      {
        // when the behavior is attached to the DataGrid, the UI will not be updated as the MetaColumnSortItems collection is empty at that time
        // set the sort item again after restore to update the UI
        metaColumnSortItem = MetaDataGrid.SelectedMetaColumnSortItem;
        // Removing before adding keeps a single subscription when Restore runs more than once.
        // This happens before the value is checked, so even a non-dictionary value hooks up the
        // handler.
        var changeHandler = DependencyPropertyDescriptor.FromProperty(MetaDataGrid.SelectedMetaColumnSortItemProperty, typeof(MetaDataGrid));
        changeHandler?.RemoveValueChanged(MetaDataGrid, MetaSortItemChanged);
        changeHandler?.AddValueChanged(MetaDataGrid, MetaSortItemChanged);
      }

      // Anything other than the dictionary produced by Store, including null, is ignored.
      if (!(value is Dictionary<string, List<string>> settings))
      {
        return;
      }

      if (AssociatedObject == null)
      {
        return;
      }

      // Width, index, visibility and matrix each skip themselves when their stored list length
      // differs from the current column count; sorting does not check the count.
      RestoreColumnsWidth(settings);
      RestoreColumnsDisplayIndex(settings);
      RestoreColumnsVisibility(settings);
      RestoreColumnsMatrix(settings);
      RestoreColumnsSortDescriptions(settings);
    }

    public override object Store()
    {
      var result = new Dictionary<string, List<string>>();
      var dataGrid = AssociatedObject;

      var currentWidths = new List<string>();
      var currentIndices = new List<string>();
      var currentVisibilities = new List<string>();
      var currentSortDescriptions = new List<string>();
      var currentMatrixValues = new List<string>();
      var currentMetaSortDescription = new List<string>();

      // Non-null only when both flags are set and the grid casts to this DataGrid type. It then
      // turns on collecting and writing the matrix list.
      var matrixGrid = StoreColumnMatrix && StoreColumnIndex ? AssociatedObject as DataGrid : null;

      foreach (var column in dataGrid.Columns)
      {
        currentWidths.Add(SerializeColWith(column.Width));
        currentIndices.Add(column.DisplayIndex.ToString(CultureInfo.InvariantCulture));

        // Hidden and Collapsed both become "0".
        if (column.Visibility == Visibility.Visible)
        {
          currentVisibilities.Add("1");
        }
        else
        {
          currentVisibilities.Add("0");
        }

        if (matrixGrid != null)
        {
          var matrix = DataGridColumnDisplayState.GetDisplayState(column);
          if (matrix == null)
          {
            // The placeholder keeps the list aligned with Columns, and restore skips columns
            // without a display state.
            currentMatrixValues.Add("-1|-1");
            continue;
          }

          // Written as "column|row", e.g. "2|0".
          currentMatrixValues.Add($"{matrix.ColumnIndex}|{matrix.RowIndex}");
        }
      }

      // A -1 display index means indices are not assigned yet, so the whole list is replaced by
      // positions 0..n-1. For example, ["2","-1","0"] becomes ["0","1","2"].
      if (currentIndices.Any(i => i == "-1"))
      {
        currentIndices = currentIndices.Select((_, i) => i.ToString(CultureInfo.InvariantCulture)).ToList();
      }

      // Each description adds a name/direction pair, so two descriptions give four entries, yet
      // restore reads back only the first pair.
      foreach (var sortDescription in dataGrid.Items.SortDescriptions)
      {
        SerializeSortDescription(currentSortDescriptions, sortDescription);
        // Overwrites the field only when at least one description exists; with none, the earlier
        // value stays.
        sortDescriptions = dataGrid.Items.SortDescriptions.ToList();
      }

      if (MetaDataGrid != null)
      {
        SerializeMetaSort(currentMetaSortDescription);
        result.Add(ColumnsMetaSortDescription, currentMetaSortDescription);
      }

      result.Add(ColumnsWidthKey, currentWidths);
      result.Add(ColumnsIndexKey, currentIndices);
      result.Add(ColumnsVisibilityKey, currentVisibilities);
      result.Add(ColumnsSortDescriptionKey, currentSortDescriptions);

      if (matrixGrid != null)
      {
        result.Add(ColumnsMatrixKey, currentMatrixValues);
      }

      return result;
    }

    /// <summary>
    /// Null when the associated grid is not a MetaDataGrid. Meta sort handling runs only when this
    /// is non-null.
    /// </summary>
    protected MetaDataGrid MetaDataGrid => AssociatedObject as MetaDataGrid;

    /// <summary>
    /// Replays the stored sortDescriptions into the grid's own collection, then refreshes the view
    /// so rows are re-sorted.
    /// </summary>
    protected void ApplySortDescriptions()
    {
      if (!(AssociatedObject is DataGrid dataGrid))
      {
        return;
      }

      ApplySortDescriptions(dataGrid, dataGrid.Items.SortDescriptions);
      // Refresh raises a Reset change, which ItemsCollectionChanged ignores, so this call does not
      // re-trigger itself.
      dataGrid.Items.Refresh();
    }

    protected override void OnAttached()
    {
      base.OnAttached();
      UISettings.SetHasUISettings(AssociatedObject, true);

      // Starts with no meta sort item marked as selected.
      if (MetaDataGrid != null)
      {
        foreach (var metaColumnSortItem in MetaDataGrid.MetaColumnSortItems)
        {
          metaColumnSortItem.IsSelected = false;
        }
      }

      // Viewing Items as INotifyCollectionChanged gives access to its CollectionChanged event.
      System.Collections.Specialized.INotifyCollectionChanged itemsCollection = AssociatedObject.Items;
      itemsCollection.CollectionChanged += ItemsCollectionChanged;
      // Sorting fires before the grid sorts, so the handler sees the column's direction as it was
      // before the click.
      AssociatedObject.Sorting += AssociatedObjectSorted;
    }

    protected override void OnDetaching()
    {
      base.OnDetaching();

      System.Collections.Specialized.INotifyCollectionChanged itemsCollection = AssociatedObject.Items;
      AssociatedObject.Sorting -= AssociatedObjectSorted;
      itemsCollection.CollectionChanged -= ItemsCollectionChanged;
    }

    /// <summary>
    /// Parses a string written by SerializeColWith. An unreadable value falls back to 1 star in the
    /// star branch, 1 Auto in the auto branch, and the current width otherwise.
    /// </summary>
    private static DataGridLength DeserializeGridLength(string value, DataGridLength current)
    {
      var result = current;
      // Star is checked first, so any string containing "*" is read as star.
      if (value.Contains("*"))
      {
        // For example, "2.5*" becomes "2.5 ", and the Float style accepts the trailing space,
        // giving a 2.5 star width.
        var quantity = value.Replace('*', ' ');
        if (double.TryParse(quantity, NumberStyles.Float, CultureInfo.InvariantCulture, out var starQuantity))
        {
          result = new DataGridLength(starQuantity, DataGridLengthUnitType.Star);
        }
        else
        {
          // if quantity is not valid, restore standard width
          result = new DataGridLength(1, DataGridLengthUnitType.Star);
        }
      }
      else if (value.EndsWith("auto", StringComparison.Ordinal))
      {
        // auto columns have no real quantity, remove the "auto"-suffix
        var quantity = value.Replace("auto", "");
        // This parse and the pixel parse below use the current culture, unlike the invariant star
        // parse.
        if (double.TryParse(quantity, out var autoQuantity))
        {
          result = new DataGridLength(autoQuantity, DataGridLengthUnitType.Auto);
        }
        else
        {
          // if quantity is not valid, restore Auto column width
          result = new DataGridLength(1, DataGridLengthUnitType.Auto);
        }
      }
      else
      {
        // A failed parse leaves result as current, so the column keeps its width.
        if (double.TryParse(value, out var width))
        {
          result = new DataGridLength(width, DataGridLengthUnitType.Pixel);
        }
      }

      return result;
    }

    /// <summary>
    /// Reads only the first two entries. A missing or unreadable direction becomes Ascending, e.g.
    /// ["Name","Descending","Age","Ascending"] gives Name descending. The caller ensures the list
    /// is not empty.
    /// </summary>
    private static SortDescription DeserializeSortDescription(IList<string> serialized)
    {
      var propertyName = serialized[0];
      var listSortDirection = ListSortDirection.Ascending;

      if (serialized.Count > 1)
      {
        Enum.TryParse(serialized[1], out listSortDirection);
      }

      return new SortDescription(propertyName, listSortDirection);
    }

    /// <summary>
    /// Star values keep their fraction, e.g. 1.5 star gives "1.5*". Auto and pixel values are
    /// truncated to int, e.g. 120.7 px gives "120". Any other unit type falls into the pixel
    /// branch.
    /// </summary>
    private static string SerializeColWith(DataGridLength dgl)
    {
      string result;
      if (dgl.IsStar)
      {
        result = dgl.Value.ToString(CultureInfo.InvariantCulture) + "*";
      }
      else if (dgl.IsAuto)
      {
        result = ((int)dgl.Value).ToString(CultureInfo.InvariantCulture) + "auto";
      }
      else
      {
        result = ((int)dgl.Value).ToString(CultureInfo.InvariantCulture);
      }

      return result;
    }

    private static void SerializeSortDescription(ICollection<string> serialized, SortDescription sortDescription)
    {
      serialized.Add(sortDescription.PropertyName);
      // Writes the enum name, such as "Descending", which DeserializeSortDescription parses back.
      serialized.Add(sortDescription.Direction.ToString());
    }

    private void ApplySortDescriptions(DataGrid grid, SortDescriptionCollection sortDescriptionCollection)
    {
      // Returns without touching the grid when nothing is stored, so an empty saved sort keeps
      // whatever sorting the grid already has.
      if (sortDescriptions == null || !sortDescriptions.Any())
      {
        return;
      }

      sortDescriptionCollection.Clear();

      foreach (var sortDescription in sortDescriptions)
      {
        var columnName = sortDescription.PropertyName;
        // Descriptions are matched to columns by SortMemberPath. Those with no matching column are
        // dropped from the grid's collection.
        var column = grid.Columns.FirstOrDefault(c => c.SortMemberPath == columnName);
        if (column != null)
        {
          column.SortDirection = sortDescription.Direction;
          sortDescriptionCollection.Add(sortDescription);
          // ApplySortDirection clears every other column's arrow, so with several descriptions
          // only the last matched column shows one.
          ApplySortDirection(column, sortDescription.Direction);
        }
      }

      // MetaSortItem and SortDescriptions are mutual exclusive
      // applying SortDescriptions means resetting the selected sort item
      if (MetaDataGrid != null)
      {
        // The field is cleared before the property. MetaSortItemChanged then sees a null selection
        // and no tracked item, and does not re-mark the old item.
        metaColumnSortItem = null;
        MetaDataGrid.SelectedMetaColumnSortItem = null;
      }
    }

    private void ApplySortDirection(DataGridColumn col, ListSortDirection listSortDirection)
    {
      // Delete all other SortDirections
      foreach (var column in AssociatedObject.Columns)
      {
        column.SortDirection = null;
      }

      col.SortDirection = listSortDirection;
    }

    private void AssociatedObjectSorted(object sender, DataGridSortingEventArgs e)
    {
      if (!(sender is DataGrid dataGrid))
      {
        return;
      }

      if (e.Column == null)
      {
        return;
      }

      // Any earlier sorting, ordinary or meta, is replaced by a single description for the clicked
      // column.
      dataGrid.Items.SortDescriptions.Clear();

      if (MetaDataGrid != null)
      {
        MetaDataGrid.SelectedMetaColumnSortItem = null;
      }

      var propertyName = e.Column.SortMemberPath;
      var direction = e.Column.SortDirection;
      var newDirection = ListSortDirection.Ascending;

      // If no one has handled the event yet, the direction toggles from its pre-click state:
      // Ascending goes to Descending, and Descending or none goes to Ascending. If it was already
      // handled, the column's current direction is kept, or Ascending if it has none.
      if (!e.Handled)
      {
        if (direction != null && direction == ListSortDirection.Ascending)
        {
          newDirection = ListSortDirection.Descending;
        }
        else if (direction != null && direction == ListSortDirection.Descending)
        {
          newDirection = ListSortDirection.Ascending;
        }
        else if (direction == null)
        {
          newDirection = ListSortDirection.Ascending;
        }
      }
      else if (direction != null)
      {
        newDirection = direction.Value;
      }

      // e.Handled is left as it was, so the grid's own sorting still runs after this handler when
      // it is false.
      dataGrid.Items.SortDescriptions.Add(new SortDescription(propertyName, newDirection));
    }

    /// <summary>
    /// Expects the list SerializeMetaSort writes: a bool string, optionally followed by name and
    /// direction, so it needs at least one entry. An unreadable bool counts as false. With three
    /// entries, the matching meta item gets that flag and direction and becomes the tracked item;
    /// if no name matches, the tracked item becomes null.
    /// </summary>
    private void DeserializeMetaSort(IList<string> serialzed)
    {
      bool.TryParse(serialzed[0], out var isSelected);

      if (serialzed.Count == 3)
      {
        var propertyName = serialzed[1];
        Enum.TryParse(serialzed[2], out ListSortDirection listSortDirection);
        var metaColumndAxItem =
          MetaDataGrid.MetaColumnSortItems.FirstOrDefault(si => si.PropertyName == propertyName);

        if (metaColumndAxItem != null)
        {
          metaColumndAxItem.IsSelected = isSelected;
          metaColumndAxItem.SortDirection = listSortDirection;
        }

        metaColumnSortItem = metaColumndAxItem;
      }

      if (isSelected)
      {
        // When this changes the selection, MetaSortItemChanged runs and clears the ordinary sort
        // descriptions.
        MetaDataGrid.SelectedMetaColumnSortItem = metaColumnSortItem;
      }
      else
      {
        metaColumnSortItem = null;
        MetaDataGrid.SelectedMetaColumnSortItem = null;
      }
    }

    /// <summary>
    /// Re-applies the stored sort when items are added, removed or moved while the grid has items
    /// but no sort descriptions. Reset notifications, such as those raised by Refresh, are skipped.
    /// </summary>
    private void ItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
      if (args.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
      {
        if (AssociatedObject.Items.Count > 0 && AssociatedObject.Items.SortDescriptions.Count == 0)
        {
          ApplySortDescriptions();
        }
      }
    }

    // MetaSortItem and SortDescriptions are mutual exclusive
    // applying a MetaSortItem means reset the normal SortDescriptions
    private void MetaSortItemChanged(object sender, EventArgs eventArgs)
    {
      if (MetaDataGrid == null)
      {
        return;
      }

      var selectedItem = MetaDataGrid.SelectedMetaColumnSortItem;

      // due to a bug set null above the header row with the arrow (means to reset)
      // and set back the last selected MetaColumnSortItem.
      // With this we get exactly two changed events:
      // 1 from meta to normal (set all MetaColumnSortItem.IsSelected to false)
      // 2 from null to same meta as 1 (restore the correct IsSelected)
      if (selectedItem == null)
      {
        // a metasortitem is selected, but user resets the sorting
        foreach (var metaColumnSortItem in MetaDataGrid.MetaColumnSortItems)
        {
          metaColumnSortItem.IsSelected = false;
        }

        // The tracked item is marked selected again even though the selection property itself
        // stays null.
        if (metaColumnSortItem != null)
        {
          metaColumnSortItem.IsSelected = true;
          return;
        }
      }
      else
      {
        // after restore from normal to meta sort, the SortDirection is reset to Ascending,
        // another reset from meta to normal, but remember the last SortDirection of the last MetaSortItem
        if (metaColumnSortItem != null)
        {
          selectedItem.SortDirection = metaColumnSortItem.SortDirection;
        }

        // Choosing a meta item drops both the stored and the live ordinary descriptions, so
        // ItemsCollectionChanged has nothing left to re-apply.
        metaColumnSortItem = selectedItem;
        sortDescriptions = null;
        AssociatedObject.Items.SortDescriptions.Clear();
      }
    }

    private void RestoreColumnsDisplayIndex(IReadOnlyDictionary<string, List<string>> settings)
    {
      // An unreadable entry becomes 0. For example, ["2","0","1"] pairs columns 0, 1, 2 with
      // indices 2, 0, 1. Assigning in descending index order gives column 0 index 2, then column 2
      // index 1, then column 1 index 0.
      if (StoreColumnIndex && StoreColumnMatrix && settings.ContainsKey(ColumnsIndexKey))
      {
        var displayIndicesById = new Dictionary<int, int>();
        var indices = settings[ColumnsIndexKey];
        // On a count mismatch no display index is changed.
        if (indices.Count != AssociatedObject.Columns.Count)
        {
          return;
        }

        for (var i = 0; i < indices.Count; i++)
        {
          int.TryParse(indices[i], out var index);
          displayIndicesById.Add(i, index);
        }

        var sortedIndices = displayIndicesById.OrderByDescending(pair => pair.Value);
        foreach (var pair in sortedIndices.Where(pair => AssociatedObject.Columns.Count > pair.Key))
        {
          AssociatedObject.Columns[pair.Key].DisplayIndex = pair.Value;
        }
      }
    }

    private void RestoreColumnsMatrix(IReadOnlyDictionary<string, List<string>> settings)
    {
      if (AssociatedObject is DataGrid dataGrid)
      {
        if (StoreColumnMatrix && StoreColumnIndex && settings.ContainsKey(ColumnsMatrixKey))
        {
          var columnMatrices = settings[ColumnsMatrixKey];
          if (columnMatrices.Count != AssociatedObject.Columns.Count)
          {
            return;
          }

          using (dataGrid.StartColumnChange())
          {
            for (var i = 0; i < columnMatrices.Count; i++)
            {
              var matrix = columnMatrices[i];
              // Each entry is "column|row". "3|1" gives column 3, row 1, and "-1|-1" gives -1 for
              // both. Without a '|' the row stays -1, while an unreadable part becomes 0.
              int.TryParse(matrix.Split(new[] { '|' }, 2)[0], out var columnIndex);
              var rowIndex = -1;
              if (matrix.Split(new[] { '|' }, 2).Length > 1)
              {
                int.TryParse(matrix.Split(new[] { '|' }, 2)[1], out rowIndex);
              }

              var column = AssociatedObject.Columns[i];
              var displayState = DataGridColumnDisplayState.GetDisplayState(column);
              // Columns without a display state have nothing to restore and are skipped.
              if (displayState == null)
              {
                continue;
              }

              displayState.ColumnIndex = columnIndex;
              displayState.RowIndex = rowIndex;
            }
          }
        }
      }
    }

    private void RestoreColumnsSortDescriptions(IReadOnlyDictionary<string, List<string>> settings)
    {
      if (StoreColumnSortInfos)
      {
        if (settings.ContainsKey(ColumnsSortDescriptionKey))
        {
          var serializedSortDescription = settings[ColumnsSortDescriptionKey];
          // A present key always replaces the stored list, even with an empty one, and only the
          // first name/direction pair is used.
          sortDescriptions = new List<SortDescription>();
          if (serializedSortDescription.Count > 0)
          {
            sortDescriptions.Add(DeserializeSortDescription(serializedSortDescription));
          }

          // With an empty list, ApplySortDescriptions returns early and the grid's current sorting
          // stays.
          ApplySortDescriptions();
        }

        // Restored after the ordinary sort, so a selected meta item that changes the selection
        // clears the descriptions just applied.
        if (MetaDataGrid != null && settings.ContainsKey(ColumnsMetaSortDescription))
        {
          var metaSortDescription = settings[ColumnsMetaSortDescription];
          DeserializeMetaSort(metaSortDescription);
        }
      }
    }

    private void RestoreColumnsVisibility(IReadOnlyDictionary<string, List<string>> settings)
    {
      var index = 0;
      if (StoreColumnVisibility && settings.ContainsKey(ColumnsVisibilityKey))
      {
        var visibilities = settings[ColumnsVisibilityKey];

        // On a count mismatch every column keeps its visibility.
        if (visibilities.Count != AssociatedObject.Columns.Count)
        {
          return;
        }

        foreach (var column in AssociatedObject.Columns)
        {
          if (index < visibilities.Count)
          {
            if (visibilities[index] != "1")
            {
              column.Visibility = Visibility.Hidden;
            }
          }

          index++;
        }
      }
    }

    private void RestoreColumnsWidth(IReadOnlyDictionary<string, List<string>> settings)
    {
      var index = 0;
      if (StoreColumnWidth && settings.ContainsKey(ColumnsWidthKey))
      {
        var widths = settings[ColumnsWidthKey];
        if (widths.Any(w => w == "0*"))
        {
          // 0* causes: Star and Auto sized columns cannot be constrained to a width of zero-- the column width will be set to the minimum column width.
          return;
        }

        // On a count mismatch every column keeps its width.
        if (widths.Count != AssociatedObject.Columns.Count)
        {
          return;
        }

        foreach (var column in AssociatedObject.Columns)
        {
          if (index < widths.Count)
          {
            // Each width is parsed against the column's current width, which is kept when the
            // string cannot be read.
            column.Width = DeserializeGridLength(widths[index], column.Width);
            index++;
          }
        }
      }
    }

    /// <summary>
    /// The first entry is "True" or "False" for whether a meta item is selected now. Name and
    /// direction follow only when an item is tracked, so the list has one or three entries, e.g.
    /// ["True","Name","Descending"].
    /// </summary>
    private void SerializeMetaSort(ICollection<string> serialized)
    {
      serialized.Add((MetaDataGrid.SelectedMetaColumnSortItem != null).ToString());
      if (metaColumnSortItem != null)
      {
        serialized.Add(metaColumnSortItem.PropertyName);
        serialized.Add(metaColumnSortItem.SortDirection.ToString());
      }
    }
  }
}

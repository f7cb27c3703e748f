/*
 * Filters a list by a search term typed into a text box. An item passes when the Search extension
 * finds the term in the text of the item's converted property value, ignoring case unless
 * MatchCase is set. A null or empty term lets every item pass. After the expander opens, the
 * search box takes keyboard focus the next time it becomes visible, with the caret at the end of
 * any existing text.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Controls
{
  /// <summary>
  ///   A filter which enables a search box to filter a string property.
  /// </summary>
  [TemplatePart( Name = nameof(PART_SearchBox), Type = typeof( TextBox ))]
  public class FilterControlTextFilter : FilterControlFilter
  {
    #region Constructors and Destructors

    static FilterControlTextFilter()
    {
      // Search ignores case by default.
      MatchCaseProperty    = DependencyProperty.Register("MatchCase", typeof(bool), typeof( FilterControlTextFilter ), new PropertyMetadata( false ));

      DefaultStyleKeyProperty.OverrideMetadata( typeof( FilterControlTextFilter ), new FrameworkPropertyMetadata( typeof( FilterControlTextFilter ) ) );
    }

    #endregion

    #region Fields and Constants

    public static readonly DependencyProperty MatchCaseProperty;

    #endregion

    #region Properties

    /// <summary>
    ///   Whether casing of search terms matters in searches
    /// </summary>
    public bool MatchCase
    {
      get
      {
        return (bool)GetValue(MatchCaseProperty);
      }
      set
      {
        SetValue(MatchCaseProperty, value);
      }
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // The direct cast throws InvalidCastException if the part has the wrong type. A missing part
      // gives null and the exception below.
      PART_SearchBox = (TextBox)GetTemplateChild("PART_SearchBox");
      if (PART_SearchBox == null)
      {
        throw new NullReferenceException("PART_SearchBox");
      }

      // PART_Expander comes from the base class. Each expansion attaches the focus handler, and
      // the handler detaches itself after its first call.
      PART_Expander.Expanded += (sender, args) => PART_SearchBox.IsVisibleChanged += PART_SearchBox_IsVisibleChanged;
    }

    #endregion

    #region Properties and Indexers

    /// <summary>
    ///   The TextBox in which the user can enter the search value.
    /// </summary>
    protected TextBox PART_SearchBox
    {
      get;
      private set;
    }

    #endregion

    #region Methods

    protected override void FilterValueChanged(DependencyPropertyChangedEventArgs args)
    {
      // The value reaches SetFilterValue only while FilteringEnabled is true. An empty string is
      // turned into null, so both mean no filter.
      if (FilteringEnabled)
      {
        if (args.NewValue == null || String.IsNullOrEmpty(args.NewValue.ToString()))
        {
          SetFilterValue(null);
        }
        else
        {
          SetFilterValue(args.NewValue);
        }
      }
    }
    
    /// <inheritdoc />
    protected override bool FindInObject(object obj)
    {
      return FindInObject(obj, FilterValue);
    }

    /// <inheritdoc />
    protected override string FormatFilterValuePreview(object filterValue)
    {
      if (filterValue != null)
      {
        return filterValue.ToString();
      }

      return null;
    }


    protected override string GetId()
    {
      return Name + "_" + base.GetId();
    }

    /// <inheritdoc />
    protected internal override void OnItemsSourceChanged(ICollectionView itemsSource)
    {
      base.OnItemsSourceChanged(itemsSource);

      // Reapplies a non-null term so the new source is filtered at once.
      if(FilterValue != null)
      {
        SetFilterValue(FilterValue);
      }
    }

    private bool FindInObject(object obj, object filterValue)
    {
      if (filterValue == null)
      {
        return true;
      }

      var searchTerm = filterValue.ToString();
      if (String.IsNullOrEmpty(searchTerm))
      {
        return true;
      }

      // With a non-empty term, an item whose property value is null fails, so such items are
      // hidden during a search.
      var propertyValue = GetConvertedPropertyValue(obj);
      if(propertyValue != null)
      {
        var convertedPropValue = propertyValue.ToString();
        // MatchCase selects between CurrentCultureIgnoreCase and CurrentCulture. For example, the
        // term "abc" matches "ABC" only when MatchCase is false.
        if ((!(MatchCase)))
        {
          // use case ignoring string comparison
          return convertedPropValue.Search(searchTerm, StringComparison.CurrentCultureIgnoreCase);
        }
        else
        {
          // use default string comparison
          return convertedPropValue.Search(searchTerm, StringComparison.CurrentCulture);
        }
      }
      return false;
    }

    private void PART_SearchBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (PART_SearchBox.Visibility == Visibility.Visible)
      {
        PART_SearchBox.Focus();
        // The caret goes to the end of existing text so typing continues it. Blank or
        // whitespace-only text puts it at 0.
        PART_SearchBox.CaretIndex = string.IsNullOrWhiteSpace(PART_SearchBox.Text) ? 0 : PART_SearchBox.Text.Length;
      }

      // Unsubscribe because its only needed once
      PART_SearchBox.IsVisibleChanged -= PART_SearchBox_IsVisibleChanged;
    }

    #endregion
  }
}

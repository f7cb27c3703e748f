/*
 * Filters items by a DateTime property, comparing only calendar days against FilterValue under one
 * of three modes: after, before or on. A FilterValue change from outside reaches
 * FilterValueChanged through the base property callback. It is then pushed through the base
 * SetFilterValue, which formats the preview and raises FilterChanged with FindInObject as the
 * predicate. A FilterMode change replays the current value, so both preview and filtering follow
 * the new mode. Mode labels come from AvailableDateFilterTypes, and GetState/SetState persist mode
 * and value together as a two-element array.
 */
using System;
using System.Collections.Generic;
using Ixtera.GARVEREN.ExceptionHandling;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// A filter control for DateTime properties
    /// </summary>
    [TemplatePart(Name = "PART_DateSelectionBox", Type = typeof(Calendar))]
    public class FilterControlDateFilter : FilterControlFilter
    {
        #region Private Fields

        /// <summary>
        /// Label set chosen by the AvailableDateFilterTypes setter when MinCalendarMode is Month;
        /// the exact mode reads "On".
        /// </summary>
        private readonly Dictionary<FilterControlDateFilterType, string> defaultDatePickerFilterModeNames;
        /// <summary>
        /// Label set chosen for any MinCalendarMode other than Month; it differs from the other set
        /// only in the exact-mode label "In".
        /// </summary>
        private readonly Dictionary<FilterControlDateFilterType, string> defaultMonthPickerFilterModeNames;

        #endregion Private Fields

        #region Public Constructors

        public FilterControlDateFilter()
            : base()
        {
            defaultDatePickerFilterModeNames = new Dictionary<FilterControlDateFilterType, string>(3)
            {
                { FilterControlDateFilterType.AfterDate, "After" },
                { FilterControlDateFilterType.BeforeDate, "Before" },
                { FilterControlDateFilterType.ExactDate, "On" },
            };

            defaultMonthPickerFilterModeNames = new Dictionary<FilterControlDateFilterType, string>(3)
            {
                { FilterControlDateFilterType.AfterDate, "After" },
                { FilterControlDateFilterType.BeforeDate, "Before" },
                { FilterControlDateFilterType.ExactDate, "In" },
            };

            // Runs the setter's null branch so the property starts with a default label set;
            // MinCalendarMode still holds its Month default here, so the "On" set is chosen.
            AvailableDateFilterTypes = null;
        }

        static FilterControlDateFilter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FilterControlDateFilter), new FrameworkPropertyMetadata(typeof(FilterControlDateFilter)));
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Maps each filter mode to its display label. Assigning null stores no null but picks a
        /// default set by the MinCalendarMode current at that moment; a later change of
        /// MinCalendarMode does not swap the labels.
        /// </summary>
        public Dictionary<FilterControlDateFilterType, string> AvailableDateFilterTypes
        {
            get { return (Dictionary<FilterControlDateFilterType, string>)GetValue(AvailableDateFilterTypesProperty); }
            set
            {
                if (value == null)
                {
                    if (this.MinCalendarMode == System.Windows.Controls.CalendarMode.Month)
                    {
                        SetValue(AvailableDateFilterTypesProperty, defaultDatePickerFilterModeNames);
                    }
                    else
                    {
                        SetValue(AvailableDateFilterTypesProperty, defaultMonthPickerFilterModeNames);
                    }
                }
                else
                {
                    SetValue(AvailableDateFilterTypesProperty, value);
                }
            }
        }

        /// <summary>
        /// Decides how FindInObject compares an item's day with the filter day and which symbol
        /// starts the preview; defaults to BeforeDate.
        /// </summary>
        public FilterControlDateFilterType FilterMode
        {
            get { return (FilterControlDateFilterType)GetValue(FilterModeProperty); }
            set { SetValue(FilterModeProperty, value); }
        }

        public bool IsDateFilterTypeSelectable
        {
            get { return (bool)GetValue(IsDateFilterTypeSelectableProperty); }
            set { SetValue(IsDateFilterTypeSelectableProperty, value); }
        }

        public DateTime MaxDate
        {
            get { return (DateTime)GetValue(MaxDateProperty); }
            set { SetValue(MaxDateProperty, value); }
        }

        /// <summary>
        /// Besides the calendar limit, it picks the preview pattern when PreviewFormat is null and
        /// the default label set when AvailableDateFilterTypes is set to null.
        /// </summary>
        public CalendarMode MinCalendarMode
        {
            get { return (CalendarMode)GetValue(MinCalendarModeProperty); }
            set { SetValue(MinCalendarModeProperty, value); }
        }

        public DateTime MinDate
        {
            get { return (DateTime)GetValue(MinDateProperty); }
            set { SetValue(MinDateProperty, value); }
        }

        public string PreviewFormat
        {
            get { return (string)GetValue(PreviewFormatProperty); }
            set { SetValue(PreviewFormatProperty, value); }
        }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)GetValue(SelectedDateProperty); }
            internal set { SetValue(SelectedDateProperty, value); }
        }

        /// <summary>
        /// The template must contain a Calendar named PART_DateSelectionBox, otherwise this throws
        /// after the base class has wired its own parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_DateSelectionBox = GetTemplateChild("PART_DateSelectionBox") as Calendar;
            if (PART_DateSelectionBox == null)
                throw new NullReferenceException("PART_DateSelectionBox");
        }
        protected Calendar PART_DateSelectionBox { get; private set; }

        #endregion Public Properties

        #region Public Fields

        public static readonly DependencyProperty AvailableDateFilterTypesProperty =
            DependencyProperty.Register("AvailableDateFilterTypes", typeof(Dictionary<FilterControlDateFilterType, String>), typeof(FilterControlDateFilter));

        public static readonly DependencyProperty IsDateFilterTypeSelectableProperty =
            DependencyProperty.Register("IsDateFilterTypeSelectable", typeof(bool), typeof(FilterControlDateFilter), new PropertyMetadata(true));

        public static readonly DependencyProperty MaxDateProperty =
            DependencyProperty.Register("MaxDate", typeof(DateTime), typeof(FilterControlDateFilter), new PropertyMetadata(new DateTime(2100, 1, 1)));

        public static readonly DependencyProperty MinDateProperty =
            DependencyProperty.Register("MinDate", typeof(DateTime), typeof(FilterControlDateFilter), new PropertyMetadata(new DateTime(1900, 1, 1)));

        public static readonly DependencyProperty FilterModeProperty =
            DependencyProperty.Register("FilterMode", typeof(FilterControlDateFilterType), typeof(FilterControlDateFilter), new PropertyMetadata(FilterControlDateFilterType.BeforeDate, OnFilterModePropertyChangedCallback));

        public static readonly DependencyProperty MinCalendarModeProperty =
            DependencyProperty.Register("MinCalendarMode", typeof(CalendarMode), typeof(FilterControlDateFilter), new PropertyMetadata(CalendarMode.Month));

        public static readonly DependencyProperty PreviewFormatProperty =
            DependencyProperty.Register("PreviewFormat", typeof(string), typeof(FilterControlDateFilter), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedDateProperty =
            DependencyProperty.Register("SelectedDate", typeof(DateTime?), typeof(FilterControlDateFilter));

        #endregion Public Fields

        #region Protected Methods

        /// <summary>
        /// Called for every FilterValue change. FilteringEnabled is false while the base class
        /// assigns FilterValue inside SetFilterValue or ResetFilter. Only outside changes, e.g.
        /// from the calendar, are forwarded, and the call does not recurse.
        /// </summary>
        protected override void FilterValueChanged(DependencyPropertyChangedEventArgs args)
        {
            if (this.FilteringEnabled)
            {
                this.SetFilterValue(args.NewValue);
            }
        }

        /// <summary>
        /// Predicate handed out through FilterChanged. Without a DateTime filter value every item
        /// passes. Otherwise the item's converted value must be a DateTime, with null or other
        /// types rejected, and its Date part must stand in the mode's relation to the filter day.
        /// </summary>
        protected override bool FindInObject(object obj)
        {
            var typedFilterValue = FilterValue as DateTime?;

            if (!typedFilterValue.HasValue)
                return true;

            var propertyValue = GetConvertedPropertyValue(obj);

            if (propertyValue is DateTime?)
            {
                switch (this.FilterMode)
                {
                    case FilterControlDateFilterType.AfterDate:

                        // Time of day is dropped on both sides: an item at 14:00 and a filter at
                        // 09:00 on the same day compare equal, so AfterDate rejects it while
                        // ExactDate accepts it.
                        if ((propertyValue as DateTime?).Value.Date.CompareTo(typedFilterValue.Value.Date) > 0)
                            return true;
                        break;

                    case FilterControlDateFilterType.BeforeDate:

                        if ((propertyValue as DateTime?).Value.Date.CompareTo(typedFilterValue.Value.Date) < 0)
                            return true;
                        break;

                    case FilterControlDateFilterType.ExactDate:

                        if ((propertyValue as DateTime?).Value.Date.CompareTo(typedFilterValue.Value.Date) == 0)
                            return true;
                        break;

                    // A mode outside the three known values rejects every item.
                    default:

                        return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the preview text: a mode symbol, then the day. A value that is not a DateTime,
        /// including null, gives a null preview. A mode outside the three cases leaves the symbol
        /// empty.
        /// </summary>
        protected override string FormatFilterValuePreview(object filterValue)
        {
            var modeString = string.Empty;

            if (filterValue is DateTime?)
            {
                switch (this.FilterMode)
                {
                    case FilterControlDateFilterType.AfterDate:
                        modeString = "> ";
                        break;

                    case FilterControlDateFilterType.BeforeDate:
                        modeString = "< ";
                        break;

                    case FilterControlDateFilterType.ExactDate:
                        modeString = "= ";
                        break;
                }

                if (PreviewFormat != null)
                {
                    // With PreviewFormat "MM.yyyy" the format string becomes "{0:MM.yyyy}". The
                    // result is the symbol, which already ends in a space, then one more space,
                    // then the formatted day.
                    var format = "{0:" + PreviewFormat + "}";
                    return modeString + " " + string.Format(format, (filterValue as DateTime?).Value.Date);
                }
                else
                {
                    // Without PreviewFormat the pattern follows MinCalendarMode: day, month and
                    // year for Month; month and year for Year; year only for Decade; the culture's
                    // short date otherwise.
                    switch (MinCalendarMode)
                    {
                        case CalendarMode.Month:
                            return modeString + (filterValue as DateTime?).Value.Date.ToString("dd.MM.yyyy");

                        case CalendarMode.Year:
                            return modeString + (filterValue as DateTime?).Value.Date.ToString("MM.yyyy");

                        case CalendarMode.Decade:
                            return modeString + (filterValue as DateTime?).Value.Date.ToString("yyyy");

                        default:
                            return modeString + (filterValue as DateTime?).Value.Date.ToString("d");
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Prefixes the control's Name to the base id, e.g. Name "start" and path "Order.Date" give
        /// "start_Order.Date"; an empty Name gives "_Order.Date".
        /// </summary>
        protected override string GetId()
        {
            return this.Name + "_" + base.GetId();
        }

        protected internal override FilterState GetState()
        {
            var state = base.GetState();
            // The mode is stored as an int ahead of the value; SetState recognises exactly this
            // two-element shape.
            state.Value = new object[] { (int)FilterMode, FilterValue };
            return state;
        }

        /// <summary>
        /// Re-applies an existing filter value so FilterChanged is raised against the new view;
        /// nothing is raised while no value is set.
        /// </summary>
        protected internal override void OnItemsSourceChanged(System.ComponentModel.ICollectionView itemsSource)
        {
            base.OnItemsSourceChanged(itemsSource);
            if (FilterValue != null)
            {
                SetFilterValue(FilterValue);
            }
        }

        protected internal override void SetState(FilterState filterState)
        {
            if (filterState.IsVisible)
            {
                this.Visibility = Visibility.Visible;
            }
            else
            {
                this.Visibility = Visibility.Collapsed;
            }

            // A two-element array with an int first is read as mode plus value; anything else is
            // applied as a plain value, as the base class does.
            var values = filterState.Value as object[];
            if (values != null && values.Length == 2 && values[0] is int)
            {
                FilterControlDateFilterType filterMode;
                // Enum.TryParse accepts the numeric text, e.g. "2", and succeeds for any integer.
                // If it fails, neither mode nor value is restored.
                if (Enum.TryParse(values[0].ToString(), out filterMode))
                {
                    // The mode is set before the value so the preview built by SetFilterValue uses
                    // the restored mode. The mode change itself first replays any value that was
                    // already set.
                    this.FilterMode = filterMode;
                    this.SetFilterValue(values[1]);
                }
            }
            else
            {
                this.SetFilterValue(filterState.Value);
            }

            this.IsExpanded = filterState.IsExpanded;
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Replays the current FilterValue as both old and new value, so FilterValueChanged runs
        /// SetFilterValue again. That refreshes the preview symbol and raises FilterChanged under
        /// the new mode. It is skipped while no value is set.
        /// </summary>
        private static void OnFilterModePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var filterControlDateFilter = dependencyObject as FilterControlDateFilter;
            if (filterControlDateFilter != null && filterControlDateFilter.FilterValue != null)
            {
                filterControlDateFilter.FilterValueChanged(
                    new DependencyPropertyChangedEventArgs(
                        FilterControlDateFilter.FilterValueProperty,
                        filterControlDateFilter.FilterValue,
                        filterControlDateFilter.FilterValue));
            }
        }

        #endregion Private Methods
    }
}

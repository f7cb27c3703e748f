/*
 * Provides an editable drop-down for choosing a time of day, where the list holds a TimeSpan and
 * its formatted text for every Step from midnight up to one day, minus times outside Minimum and
 * Maximum. The public DateTime Value and the private TimeSpanValue are kept in step through their
 * change callbacks, and SetValue(TimeSpan?) reflects the time either as a selected item or as
 * plain text. The isSettingValue and isRefreshing scopes stop those updates from feeding back
 * through selection changes. Typing, pasting and arrow keys in the template's text box are parsed
 * back into TimeSpanValue, and Up/Down step the digit group under the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Controls;
using Ixtera.GARVEREN.Controls.Behaviors;
using Ixtera.GARVEREN.Controls.TimerPickerComboBox.Internals;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Controls
{
  public sealed class TimePickerComboBox : ComboBox
  {
    public static readonly DependencyProperty AllowNullProperty = DependencyProperty.Register(
      "AllowNull",
      typeof(bool),
      typeof(TimePickerComboBox),
      new PropertyMetadata(false));

    public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
      "Maximum",
      typeof(DateTime?),
      typeof(TimePickerComboBox),
      new FrameworkPropertyMetadata(null, RefreshDropdown));

    public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
      "Minimum",
      typeof(DateTime?),
      typeof(TimePickerComboBox),
      new PropertyMetadata(null, RefreshDropdown));

    public static readonly DependencyProperty StepProperty = DependencyProperty.Register(
      "Step",
      typeof(TimeSpan),
      typeof(TimePickerComboBox),
      new PropertyMetadata(TimeSpan.FromMinutes(15), OnStepChanged));

    /// <summary>
    /// The colons are escaped, so the default shows hours, minutes and seconds as "HH:mm:ss"
    /// through the custom formatter.
    /// </summary>
    public static readonly DependencyProperty TimeSpanFormatProperty = DependencyProperty.Register(
      "TimeSpanFormat",
      typeof(string),
      typeof(TimePickerComboBox),
      new PropertyMetadata(@"HH\:mm\:ss"));

    /// <summary>
    /// Changing this provider replaces customFormatter and customParser through
    /// OnFormatProviderChanged; until then both fields use their own default instances.
    /// </summary>
    internal static readonly DependencyProperty TimeSpanFormatProviderProperty = DependencyProperty.Register(
      "TimeSpanFormatProvider",
      typeof(IFormatProvider),
      typeof(TimePickerComboBox),
      new PropertyMetadata(new TotalHoursTimeSpanFormatProvider(), OnFormatProviderChanged));

    /// <summary>
    /// Carries only the time-of-day half of Value; setting it recombines with Value's date in
    /// OnTimeSpanValueChanged.
    /// </summary>
    private static readonly DependencyProperty TimeSpanValueProperty = DependencyProperty.Register(
      "TimeSpanValue",
      typeof(TimeSpan?),
      typeof(TimePickerComboBox),
      new PropertyMetadata(null, OnTimeSpanValueChanged));

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
      "Value",
      typeof(DateTime?),
      typeof(TimePickerComboBox),
      new PropertyMetadata(null, OnValueChanged));

    private TextBoxTimeSpanMaskingBehavior behavior;

    private ICustomFormatter customFormatter = new TotalHoursTimeSpanFormatProvider();

    private TotalHoursTimeSpanFormatProvider customParser = new TotalHoursTimeSpanFormatProvider();

    /// <summary>
    /// Set while the item list is rebuilt, so the selection changes caused by clearing it are not
    /// taken as user picks.
    /// </summary>
    private bool isRefreshing;

    /// <summary>
    /// Set while the control itself changes selection or time, so SetValue and OnSelectionChanged
    /// do not echo the change back.
    /// </summary>
    private bool isSettingValue;

    /// <summary>
    /// RefreshItemsSource does nothing until this is set, because OnApplyTemplate builds the list
    /// itself.
    /// </summary>
    private bool isTemplateApplied;

    private ObservableCollection<KeyValuePair<TimeSpan, string>> itemsSource;

    private TextBox textBox;

    static TimePickerComboBox()
    {
      // Points the control at its own default style, which is expected to supply
      // PART_EditableTextBox.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePickerComboBox), new FrameworkPropertyMetadata(typeof(TimePickerComboBox)));
    }

    public bool AllowNull
    {
      get
      {
        return (bool)GetValue(AllowNullProperty);
      }

      set
      {
        SetValue(AllowNullProperty, value);
      }
    }

    public DateTime? Maximum
    {
      get
      {
        return (DateTime?)GetValue(MaximumProperty);
      }

      set
      {
        SetValue(MaximumProperty, value);
      }
    }

    public DateTime? Minimum
    {
      get
      {
        return (DateTime?)GetValue(MinimumProperty);
      }

      set
      {
        SetValue(MinimumProperty, value);
      }
    }

    public TimeSpan Step
    {
      get
      {
        return (TimeSpan)GetValue(StepProperty);
      }

      set
      {
        SetValue(StepProperty, value);
      }
    }

    public string TimeSpanFormat
    {
      get
      {
        return (string)GetValue(TimeSpanFormatProperty);
      }

      set
      {
        SetValue(TimeSpanFormatProperty, value);
      }
    }

    public DateTime? Value
    {
      get
      {
        return (DateTime?)GetValue(ValueProperty);
      }

      set
      {
        SetValue(ValueProperty, value);
      }
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // Builds the list first so that SetValue below can find a matching item for the current
      // time.
      ItemsSource = GetItemsSource(Step);

      var values = TimeSpanValue;
      SetValue(values);

      textBox = GetTemplateChild("PART_EditableTextBox") as TextBox;
      if (textBox != null)
      {
        textBox.Loaded += OnTextBoxLoaded;
      }

      // Set last, so refreshes triggered by the steps above are skipped rather than rebuilding the
      // list twice.
      isTemplateApplied = true;
    }

    protected override void OnKeyUp(System.Windows.Input.KeyEventArgs e)
    {
      base.OnKeyUp(e);

      // Arrow keys are fully handled in OnPreviewKeyDown, so they must not re-parse the text here.
      switch (e.Key)
      {
        case Key.Up:
        case Key.Down:
        case Key.Left:
        case Key.Right:
          return;
      }

      // Only free-typed text is parsed; when a list item is selected, OnSelectionChanged has
      // already set the time.
      if (SelectedValue == null)
      {
        SetTimeSpanValueIfValid(Text);
      }
    }

    protected override void OnLostFocus(RoutedEventArgs e)
    {
      base.OnLostFocus(e);
      // Replaces whatever partial text was typed with the canonical format of the accepted time;
      // if TimeSpanValue is null the text is left unchanged.
      UpdateTextFromTimeSpanValue();
    }

    protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
    {
      if (IsEditable && e.KeyboardDevice.Modifiers == ModifierKeys.None)
      {
        switch (e.Key)
        {
          case Key.Up:
          case Key.Down:
          case Key.Left:
          case Key.Right:
            // Each part is a (start, length) run of digits, for example "09:45:00" gives (0,2),
            // (3,2) and (6,2).
            var parts = ParseNumericParts(textBox.Text).ToList();
            if (!parts.Any())
            {
              return;
            }

            Tuple<int, int> seletedPart;
            switch (e.Key)
            {
              case Key.Left:
              case Key.Right:
                {
                  // Left searches back from the selection start, Right searches forward from its
                  // end, so the current group itself is skipped.
                  var currentIndex = e.Key == Key.Left ? textBox.SelectionStart : textBox.SelectionStart + textBox.SelectionLength;

                  // With selection (3,2) in "09:45:00", Left picks (0,2) and Right picks (6,2); at
                  // either end the first or last group is kept, so movement does not wrap.
                  seletedPart = e.Key == Key.Left
                    ? parts.LastOrDefault(it => it.Item1 < currentIndex) ?? parts.First()
                    : parts.FirstOrDefault(it => it.Item1 > currentIndex) ?? parts.Last();

                  textBox.Select(seletedPart.Item1, seletedPart.Item2);
                  e.Handled = true;
                  return;
                }

              case Key.Up:
              case Key.Down:
                {
                  // Stepping only happens when the selection exactly covers one digit group;
                  // otherwise the key goes to the base combo box.
                  seletedPart = parts.FirstOrDefault(it => it.Item1 == textBox.SelectionStart && it.Item2 == textBox.SelectionLength);
                  if (seletedPart == null)
                  {
                    break;
                  }

                  var selectionLength = seletedPart.Item2;

                  // The result is the whole time with the selected unit moved by one, or null if
                  // the current text does not parse.
                  var result = GetUpdatedValue(
                    textBox.Text,
                    seletedPart,
                    e.Key == Key.Up ? 1 : -1,
                    ref selectionLength);

                  DateTime? newValue = null;
                  try
                  {
                    // Keeps Value's date and replaces its time; a null Value or null result leaves
                    // newValue null, and a sum past the DateTime range is swallowed and ignored.
                    newValue = Value.HasValue ? Value.Value.Date + result : null;
                  }
                  catch (ArgumentOutOfRangeException)
                  {
                  }

                  // A step that would cross Minimum or Maximum is dropped, leaving Value
                  // unchanged.
                  if (newValue.HasValue && IsInBounds(newValue, Minimum, Maximum))
                  {
                    Value = newValue;
                  }

                  // Restore IsEditable based selection if text is not empty
                  if (!string.IsNullOrEmpty(textBox.Text))
                  {
                    textBox.Select(seletedPart.Item1, selectionLength);
                    // If the restored range turned out empty, the last digit group is selected so
                    // the user keeps a target for further steps.
                    if (textBox.SelectionLength == 0)
                    {
                      var placement = parts.Last();
                      textBox.Select(placement.Item1, placement.Item2);
                    }
                  }

                  e.Handled = true;
                  return;
                }
            }

            break;
        }
      }

      base.OnPreviewKeyDown(e);
    }

    protected override void OnSelectionChanged(SelectionChangedEventArgs e)
    {
      if (!isSettingValue && !isRefreshing)
      {
        // A default pair has a null string, so an empty AddedItems list produces nothing and the
        // time is not cleared.
        var value = e.AddedItems.OfType<KeyValuePair<TimeSpan, string>>().FirstOrDefault();
        if (value.Value != null)
        {
          TimeSpanValue = value.Key;
        }
      }

      base.OnSelectionChanged(e);
    }

    internal IFormatProvider TimeSpanFormatProvider
    {
      get
      {
        return (IFormatProvider)GetValue(TimeSpanFormatProviderProperty);
      }

      set
      {
        SetValue(TimeSpanFormatProviderProperty, value);
      }
    }

    private TimeSpan? TimeSpanValue
    {
      get
      {
        return (TimeSpan?)GetValue(TimeSpanValueProperty);
      }

      set
      {
        SetValue(TimeSpanValueProperty, value);
      }
    }

    /// <summary>
    /// True when the changed value moves onto or off the calendar day of either other value, since
    /// only then does date filtering in CreateTimeSpans change. Example: Minimum is day D at 08:00
    /// and Value moves from day D-1 to day D, so the early slots must now disappear.
    /// </summary>
    private static bool IsDropDownRefreshNeeded(object oldValue, object newValue, object otherA, object otherB)
    {
      return
        (IsOnSameDate(oldValue, otherA) && !IsOnSameDate(newValue, otherA))
        || (!IsOnSameDate(oldValue, otherA) && IsOnSameDate(newValue, otherA))
        || (IsOnSameDate(oldValue, otherB) && !IsOnSameDate(newValue, otherB))
        || (!IsOnSameDate(oldValue, otherB) && IsOnSameDate(newValue, otherB));
    }

    private static bool IsOnSameDate(object obj1, object obj2)
    {
      var date1 = obj1 as DateTime?;
      var date2 = obj2 as DateTime?;

      // Two nulls, or one null, never count as the same date.
      return date1.HasValue && date2.HasValue && date1.Value.Date == date2.Value.Date;
    }

    private static void OnFormatProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var comboBox = d as TimePickerComboBox;
      if (comboBox != null)
      {
        var formatProvider = (IFormatProvider)e.NewValue;
        // Both casts assume the provider returns these exact types for the requested format types.
        comboBox.customFormatter = (ICustomFormatter)formatProvider.GetFormat(typeof(ICustomFormatter));
        comboBox.customParser = (TotalHoursTimeSpanFormatProvider)formatProvider.GetFormat(typeof(TotalHoursTimeSpanFormatProvider));
      }
    }

    private static void OnStepChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var comboBox = (TimePickerComboBox)d;
      comboBox.RefreshItemsSource((TimeSpan)e.NewValue);
    }

    private static void OnTimeSpanValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var comboBox = (TimePickerComboBox)d;
      comboBox.SetValue((TimeSpan?)e.NewValue);

      var newTimeSpanValue = e.NewValue as TimeSpan?;
      var dateValue = d.GetValue(ValueProperty) as DateTime?;

      if (dateValue.HasValue && newTimeSpanValue.HasValue)
      {
        // Computed in milliseconds as a double, so a date near the end of the DateTime range can
        // be detected before an addition would throw.
        var totalMilliseconds = (dateValue.Value.Date - DateTime.MinValue).TotalMilliseconds + newTimeSpanValue.Value.TotalMilliseconds;
        var maxMilliseconds = (DateTime.MaxValue - DateTime.MinValue).TotalMilliseconds;

        if (totalMilliseconds >= maxMilliseconds)
        {
          // Past the upper limit Value is clamped to DateTime.MaxValue, marked as UTC.
          dateValue = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
        }
        else if (totalMilliseconds <= 0)
        {
          dateValue = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
        }
        else
        {
          // The normal case keeps Value's date, takes the new time, and marks the result local.
          dateValue = DateTime.SpecifyKind(dateValue.Value.Date + newTimeSpanValue.Value, DateTimeKind.Local);
        }

        if (dateValue.HasValue)
        {
          d.SetValue(ValueProperty, dateValue.Value);
        }
      }
      else if (newTimeSpanValue.HasValue && !dateValue.HasValue)
      {
        // With no date yet, the time is stored on DateTime.MinValue's day, for example 09:30
        // becomes MinValue plus 09:30. A null time with an existing date leaves Value as it is.
        d.SetValue(ValueProperty, DateTime.MinValue.Add(newTimeSpanValue.Value));
      }
    }

    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var comboBox = (TimePickerComboBox)d;

      // Runs before the time is pushed down, so the list already reflects the new date when
      // SetValue looks for a matching item.
      RefreshDropdown(d, e);

      var newValue = e.NewValue as DateTime?;
      if (newValue.HasValue)
      {
        // Writing the time back triggers OnTimeSpanValueChanged, which rebuilds Value from this
        // same date and time.
        d.SetValue(TimeSpanValueProperty, newValue.Value.TimeOfDay);
        comboBox.SetValue(newValue.Value.TimeOfDay);
      }
      else
      {
        d.SetValue(TimeSpanValueProperty, null);
        comboBox.SetValue(null);
      }
    }

    private static IEnumerable<Tuple<int, int>> ParseNumericParts(string text)
    {
      for (int i = 0;  i < text.Length; i++)
      {
        var start = i;
        byte a;
        // With NumberStyles.None a single character parses as a byte only when it is a digit, so
        // any other character ends the run.
        while (i < text.Length && byte.TryParse(text[i].ToString(CultureInfo.CurrentCulture), NumberStyles.None, CultureInfo.CurrentCulture, out a))
        {
          i++;
        }

        if (i > start)
        {
          // The for loop's own increment then steps over the non-digit that stopped the run.
          yield return Tuple.Create(start, i - start);
        }
      }
    }

    private static void RefreshDropdown(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var picker = d as TimePickerComboBox;
      if (picker != null)
      {
        DateTime? otherA = null;
        DateTime? otherB = null;

        // otherA and otherB are always the two properties that did not change.
        if (e.Property == ValueProperty)
        {
          otherA = (DateTime?)d.GetValue(MinimumProperty);
          otherB = (DateTime?)d.GetValue(MaximumProperty);
        }
        else if (e.Property == MinimumProperty)
        {
          otherA = (DateTime?)d.GetValue(ValueProperty);
          otherB = (DateTime?)d.GetValue(MaximumProperty);
        }
        else if (e.Property == MaximumProperty)
        {
          otherA = (DateTime?)d.GetValue(MinimumProperty);
          otherB = (DateTime?)d.GetValue(ValueProperty);
        }

        // A new Minimum or Maximum landing on Value's day (or on the other bound's day when Value
        // is null) forces a rebuild even if no same-day relation flipped.
        var sameDateAsValue = e.Property == MinimumProperty
          ? IsOnSameDate(e.NewValue, otherA ?? otherB)
          : e.Property == MaximumProperty && IsOnSameDate(e.NewValue, otherB ?? otherA);

        if (IsDropDownRefreshNeeded(e.OldValue, e.NewValue, otherA, otherB) || sameDateAsValue)
        {
          picker.RefreshItemsSource();
        }
      }
    }

    private KeyValuePair<TimeSpan, string> CreateTimespanPair(TimeSpan value)
    {
      return new KeyValuePair<TimeSpan, string>(value, GetFormattedTimeSpan(value));
    }

    private IEnumerable<KeyValuePair<TimeSpan, string>> CreateTimeSpans(TimeSpan step)
    {
      var value = TimeSpan.Zero;
      var max = TimeSpan.FromDays(1);

      // Bounds are compared on Value's date; with no date the list is not filtered at all.
      DateTime? date = Value == null ? (DateTime?)null : Value.Value.Date;
      // When Value is null but both bounds sit on DateTime.MinValue's day, which
      // OnTimeSpanValueChanged uses for date-less times, that day is used so the bounds still
      // filter.
      if (date == null && Minimum != null && Minimum.Value.Date == DateTime.MinValue && Maximum != null && Maximum.Value.Date == DateTime.MinValue)
      {
        date = DateTime.MinValue;
      }

      // With the default 15-minute step this yields 96 slots, 00:00 to 23:45, before filtering.
      while (value < max)
      {
        // Slots before Minimum or after Maximum on the chosen date are skipped but still advance
        // by one step.
        if ((Minimum != null && date != null && date.Value.Add(value) < Minimum.Value) || (Maximum != null && date != null && date.Value.Add(value) > Maximum.Value))
        {
          value = value.Add(step);
          continue;
        }

        yield return new KeyValuePair<TimeSpan, string>(value, GetFormattedTimeSpan(value));
        value = value.Add(step);
      }
    }

    private string GetFormattedTimeSpan(TimeSpan timeSpan)
    {
      // The custom formatter takes priority; the provider is only passed to TimeSpan.ToString when
      // no formatter is set.
      if (customFormatter != null)
      {
        return customFormatter.Format(TimeSpanFormat, timeSpan, null);
      }

      return timeSpan.ToString(TimeSpanFormat, TimeSpanFormatProvider);
    }

    private ObservableCollection<KeyValuePair<TimeSpan, string>> GetItemsSource(TimeSpan step)
    {
      if (itemsSource == null)
      {
        // Created once and then reused; RefreshItemsSource refills this same instance so
        // ItemsSource keeps pointing at it.
        itemsSource = new ObservableCollection<KeyValuePair<TimeSpan, string>>(CreateTimeSpans(step));
      }

      return itemsSource;
    }

    /// <summary>
    /// Finds the size of one unit of the selected digit group by changing that group by one in the
    /// text and measuring the parsed difference, then adds i of those units to the current value.
    /// Example: "10:30:00" with minutes (3,2) becomes "10:29:00", a one-minute gap, so Up gives
    /// 10:31:00.
    /// </summary>
    private TimeSpan? GetUpdatedValue(string text, Tuple<int, int> part, int i, ref int selectionLength)
    {
      var isValidationChange = false;

      TimeSpan value;
      if (TryParse(text, out value, out isValidationChange))
      {
        var current = int.Parse(text.Substring(part.Item1, part.Item2));
        // Moving toward zero when possible keeps the probe text within range; the direction of the
        // real change comes only from i.
        var avail = current > 0 ? -1 : +1;

        var newValue = current + avail;

        var builder = new StringBuilder();
        if (part.Item1 > 0)
        {
          builder.Append(text.Substring(0, part.Item1));
        }

        builder.AppendFormat("{0:00}", newValue);

        if (part.Item1 + part.Item2 < text.Length)
        {
          builder.Append(text.Substring(part.Item1 + part.Item2));
        }

        TimeSpan newTimeSpanValue;
        if (TryParse(builder.ToString(), out newTimeSpanValue, out isValidationChange))
        {
          var adjustment = TimeSpan.FromTicks(i * Math.Abs(newTimeSpanValue.Ticks - value.Ticks));
          // A gap under a second means a fractional-seconds group, so the step becomes one unit of
          // the last fraction digit: with two trailing 'f' characters, i × 10 ms.
          if (Math.Abs(adjustment.TotalSeconds) < 1)
          {
            var millisec = TimeSpanFormat.Length - TimeSpanFormat.Trim('f').Length;
            if (millisec > 0)
            {
              adjustment = TimeSpan.FromMilliseconds(i * Math.Pow(10, 3 - millisec));
              // The selection is widened to the fraction digits so the next step targets the same
              // group.
              selectionLength = millisec;
            }
            else
            {
              adjustment = TimeSpan.FromSeconds(i);
            }
          }

          return value.Add(adjustment);
        }

        // If the probe text does not parse, the value is returned unchanged.
        return value;
      }

      // Null tells the caller that the text itself was not a valid time.
      return null;
    }

    private bool IsInBounds(DateTime? value, DateTime? min, DateTime? max)
    {
      // A null value counts as in bounds, and both limits are inclusive.
      if (value.HasValue)
      {
        if (min.HasValue && min.Value > value.Value)
        {
          return false;
        }

        if (max.HasValue && max.Value < value.Value)
        {
          return false;
        }
      }

      return true;
    }

    private void OnPaste(object sender, DataObjectPastingEventArgs e)
    {
      var isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
      if (isText)
      {
        var pasteText = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
        if (!string.IsNullOrEmpty(pasteText))
        {
          var text = pasteText;
          // A selection is replaced by the pasted text; without one the pasted string alone is
          // treated as the whole new text.
          if (!string.IsNullOrEmpty(textBox.SelectedText))
          {
            var index = textBox.SelectionStart;
            var sText = textBox.Text.Remove(index, textBox.SelectionLength);
            text = sText.Insert(index, pasteText);
          }

          // The masking behavior checks the characters first, then the text must parse before the
          // box is reformatted.
          if (behavior.IsValid(text) && SetTimeSpanValueIfValid(text))
          {
            UpdateTextFromTimeSpanValue();
          }
        }
      }

      // The default paste is always cancelled, so the text box only changes through the reformat
      // above.
      e.Handled = true;
      e.CancelCommand();
    }

    private void OnTextBoxLoaded(object sender, RoutedEventArgs e)
    {
      // Unsubscribing first makes sure the masking behavior and paste handler are attached once
      // even if the text box loads again.
      textBox.Loaded -= OnTextBoxLoaded;

      behavior = new TextBoxTimeSpanMaskingBehavior();

      var collection = Interaction.GetBehaviors(textBox);
      collection.Add(behavior);

      DataObject.AddPastingHandler(textBox, OnPaste);
    }

    private void RefreshItemsSource()
    {
      RefreshItemsSource(Step);
    }

    private void RefreshItemsSource(TimeSpan step)
    {
      if (!isTemplateApplied)
      {
        return;
      }

      using (StartRefreshing())
      {
        if (itemsSource == null)
        {
          GetItemsSource(step);
        }
        else
        {
          // Clearing and refilling inside the refreshing scope keeps the control from treating the
          // resulting selection loss as a user change.
          itemsSource.Clear();

          var collection = CreateTimeSpans(step);
          itemsSource.AddRange(collection);
        }
      }
    }

    private bool SetTimeSpanValueIfValid(string text)
    {
      var isValidationChange = false;

      TimeSpan value;
      if (string.IsNullOrWhiteSpace(text))
      {
        // With AllowNull, clearing the text clears Value; otherwise the time falls back to a
        // default instead.
        if (AllowNull)
        {
          text = null;
          Value = null;
        }
        else
        {
          // value is not allowed to be empty so we set a reasonable value based on the Minimum value
          // if Minimum has a value and relates to the same calendar day (Min 1 23:32) set the textbox to 23:32
          // otherwise set it to 0
          if (Value.HasValue && Minimum.HasValue && Value.Value.Date == Minimum.Value.Date)
          {
            // Value is on Minimum's day, so the earliest allowed time is used rather than
            // midnight, which could fall below Minimum.
            TimeSpanValue = Minimum.Value.TimeOfDay;
          }
          else
          {
            TimeSpanValue = TimeSpan.Zero;
          }

        }
        // Empty text always returns false, even when a fallback time was set.
        return false;
      }

      if (TryParse(text, out value, out isValidationChange))
      {
        // A corrected value is applied outside the guard so SetValue rewrites the box with the
        // corrected time; an unchanged parse is applied inside it, leaving the user's typing
        // untouched.
        if (isValidationChange)
        {
          TimeSpanValue = value;
        }
        else
        {
          using (StartSettingValue())
          {
            TimeSpanValue = value;
          }
        }

        return true;
      }

      using (StartSettingValue())
      {
        // Unparsable text clears the time only; OnTimeSpanValueChanged leaves Value as it was when
        // the new time is null.
        TimeSpanValue = null;
      }

      return false;
    }

    private void SetValue(TimeSpan? value)
    {
      if (isSettingValue)
      {
        return;
      }

      // Do not bother if TimeSpan parts are equal
      if (value.HasValue && SelectedValue as TimeSpan? == value.Value)
      {
        return;
      }

      using (StartSettingValue())
      {
        if (itemsSource != null)
        {
          if (value.HasValue)
          {
            // The pair compares both time and formatted text, so a time not in the list (off-step
            // or filtered out) is shown as text with no selection.
            if (!itemsSource.Contains(CreateTimespanPair(value.Value)))
            {
              SelectedValue = null;

              var item = CreateTimespanPair(value.Value);
              Text = item.Value;
            }
            else
            {
              SelectedValue = value.Value;
            }
          }
          else
          {
            SelectedValue = null;
          }
        }
      }
    }

    private IDisposable StartRefreshing()
    {
      if (isRefreshing)
      {
        // A nested call gets a no-op scope, so only the outermost scope clears the flag.
        return new Disposable(() => { });
      }

      isRefreshing = true;

      return new Disposable(() => { isRefreshing = false; });
    }

    private IDisposable StartSettingValue()
    {
      if (isSettingValue)
      {
        // Same nesting rule as StartRefreshing: inner scopes never clear the flag early.
        return new Disposable(() => { });
      }

      isSettingValue = true;

      return new Disposable(() => { isSettingValue = false; });
    }

    private bool TryParse(string text, out TimeSpan value, out bool validatorChange)
    {
      var timeSeparator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
      var decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

      // Stray separators at either end are removed, so "09:" or ".5" parse as though typed without
      // them.
      text = text.Trim(timeSeparator[0], decimalSeparator[0]);

      var parsed = (customParser != null && customParser.TryParseExact(text, TimeSpanFormat, null, out value))
        || TimeSpan.TryParse(text, TimeSpanFormatProvider, out value);

      // A bare number such as "12" parses as 12 days, so ":00:00" is appended and it is parsed
      // again as 12 hours.
      if (parsed && value.Days > 0)
      {
        text = string.Format("{0}{1}00{1}00", text, timeSeparator);

        parsed = (customParser != null && customParser.TryParseExact(text, TimeSpanFormat, null, out value))
          || TimeSpan.TryParse(text, TimeSpanFormatProvider, out value);
      }

      TimeSpan correctedValue = TimeSpan.Zero;
      // The validator is given the range 00:00:00 to 23:59:59; when it returns true its corrected
      // value replaces the parsed one and validatorChange reports that. This runs whether or not
      // parsing succeeded.
      if (TimeSpanValidator.Validate(value, out correctedValue, TimeSpan.Zero, new TimeSpan(0, 23, 59, 59)))
      {
        validatorChange = true;
        value = correctedValue;
      }
      else
      {
        validatorChange = false;
      }
      return parsed;
    }

    private void UpdateTextFromTimeSpanValue()
    {
      if (TimeSpanValue.HasValue)
      {
        Text = GetFormattedTimeSpan(TimeSpanValue.Value);
      }
    }
  }
}

/*
 * Templated control that shows a calendar in a popup and keeps a text form of SelectedDate in
 * SelectedDateValue. The text format depends on CalendarMode. Pressing Enter opens the popup and
 * focuses the calendar, or closes the popup if it is already open. Each SelectedDate change
 * reformats the text and steps a private InitState counter. That counter decides whether the
 * change also closes the drop-down, subject to StaysOpen. OnApplyTemplate must run before key
 * handling, because both template parts are looked up there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Ixtera.GARVEREN.Controls
{
    // See "Control Layout and Template Markup" http://msdn.microsoft.com/library/aa970674.aspx for more information about the design mode
    [TemplatePart(Name = "PART_DateSelectionBox", Type = typeof(Calendar))]
    [TemplatePart(Name = "PART_DateSelectionPopup", Type = typeof(Popup))]
    public class DatePickerBox : Control
    {
        /// <summary>
        /// MinDate and MaxDate are only stored; no code in this class compares SelectedDate against
        /// them.
        /// </summary>
        public static readonly DependencyProperty MaxDateProperty =
            DependencyProperty.Register("MaxDate", typeof(DateTime), typeof(DatePickerBox), new PropertyMetadata(new DateTime(2100, 1, 1)));

        public static readonly DependencyProperty MinDateProperty =
            DependencyProperty.Register("MinDate", typeof(DateTime), typeof(DatePickerBox), new PropertyMetadata(new DateTime(1900, 1, 1)));

        /// <summary>
        /// Binds two-way by default with the PropertyChanged trigger, so a bound source updates as
        /// soon as the date changes. Each change runs OnSelectedDateChangedCallback.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty =
            DependencyProperty.Register("SelectedDate", typeof(DateTime?), typeof(DatePickerBox), new FrameworkPropertyMetadata(OnSelectedDateChangedCallback)
            {
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                BindsTwoWayByDefault = true
            });

        /// <summary>
        /// Chooses the text format used in SetDisplayValue. A change reformats the text only once
        /// the template has supplied the calendar part.
        /// </summary>
        public static readonly DependencyProperty CalendarModeProperty =
            DependencyProperty.Register("CalendarMode", typeof(CalendarMode), typeof(DatePickerBox), new FrameworkPropertyMetadata(CalendarMode.Month, OnCalenderModeChangedCallback)
            {
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                BindsTwoWayByDefault = true
            });

        private Calendar PART_DateSelectionBox;
        private Popup PART_DateSelectionPopup;

        /// <summary>
        /// Private counter with values 0, 1 or 2. It decides when a date change closes the
        /// drop-down; see OnSelectedDateChangedCallback.
        /// </summary>
        private static readonly DependencyProperty InitStateProperty =
            DependencyProperty.Register("InitState", typeof(int), typeof(DatePickerBox), new PropertyMetadata(0));

        static DatePickerBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DatePickerBox), new FrameworkPropertyMetadata(typeof(DatePickerBox)));
        }

        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(DatePickerBox), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Formatted text of the selected date. It is written only by SetDisplayValue, and is empty
        /// when no date is selected.
        /// </summary>
        public static readonly DependencyProperty SelectedDateValueProperty =
            DependencyProperty.Register("SelectedDateValue", typeof(string), typeof(DatePickerBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty StaysOpenProperty =
            DependencyProperty.Register("StaysOpen", typeof(bool), typeof(DatePickerBox), new FrameworkPropertyMetadata(false));

        public CalendarMode CalendarMode
        {
            get => (CalendarMode)GetValue(CalendarModeProperty);
            set => SetValue(CalendarModeProperty, value);
        }

        public bool IsDropDownOpen
        {
            get => (bool)GetValue(IsDropDownOpenProperty);
            set => SetValue(IsDropDownOpenProperty, value);
        }

        public DateTime MaxDate
        {
            get => (DateTime)GetValue(MaxDateProperty);
            set => SetValue(MaxDateProperty, value);
        }

        public DateTime MinDate
        {
            get => (DateTime)GetValue(MinDateProperty);
            set => SetValue(MinDateProperty, value);
        }

        public DateTime? SelectedDate
        {
            get => (DateTime?)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        public string SelectedDateValue
        {
            get => (string)GetValue(SelectedDateValueProperty);
            private set => SetValue(SelectedDateValueProperty, value);
        }

        public bool StaysOpen
        {
            get => (bool)GetValue(StaysOpenProperty);
            set => SetValue(StaysOpenProperty, value);
        }

        #region Attached property

        /// <summary>
        /// These accessors read and write the same properties on any UIElement, so the values can
        /// also be set on elements that are not a DatePickerBox.
        /// </summary>
        public static DateTime GetMaxDate(System.Windows.UIElement element)
        {
            return (DateTime)element.GetValue(MaxDateProperty);
        }

        public static DateTime GetMinDate(System.Windows.UIElement element)
        {
            return (DateTime)element.GetValue(MinDateProperty);
        }

        public static DateTime? GetSelectedDate(System.Windows.UIElement element)
        {
            return (DateTime?)element.GetValue(SelectedDateProperty);
        }

        public static void SetMaxDate(System.Windows.UIElement element, DateTime value)
        {
            element.SetValue(MaxDateProperty, value);
        }

        public static void SetMinDate(System.Windows.UIElement element, DateTime value)
        {
            element.SetValue(MinDateProperty, value);
        }

        public static void SetSelectedDate(System.Windows.UIElement element, DateTime? value)
        {
            element.SetValue(SelectedDateProperty, value);
        }

        #endregion Attached property

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_DateSelectionBox = GetTemplateChild("PART_DateSelectionBox") as Calendar;
            PART_DateSelectionPopup = GetTemplateChild("PART_DateSelectionPopup") as Popup;

            // Only the popup part is required. A template without the calendar part leaves
            // PART_DateSelectionBox null.
            if (PART_DateSelectionPopup == null)
            {
                throw new NullReferenceException("PART_DateSelectionPopup");
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Enter sets the popup's IsOpen directly rather than IsDropDownOpen, and when opening
            // it moves keyboard focus into the calendar. The event is not marked handled, so base
            // handling still runs.
            if (e.Key == Key.Return)
            {
                if (!PART_DateSelectionPopup.IsOpen)
                {
                    PART_DateSelectionPopup.IsOpen = true;
                    Keyboard.Focus(PART_DateSelectionBox);
                }
                else
                {
                    PART_DateSelectionPopup.IsOpen = false;
                }
            }

            base.OnPreviewKeyDown(e);
        }

        private static void OnCalenderModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var datePicker = d as DatePickerBox;
            if (datePicker == null)
            {
                return;
            }

            // Before OnApplyTemplate the calendar part is null, so mode changes made at that stage
            // do not refresh SelectedDateValue.
            if (e.NewValue is CalendarMode && datePicker.PART_DateSelectionBox != null)
            {
                SetDisplayValue(datePicker);
            }
        }

        private static void OnSelectedDateChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var datePicker = d as DatePickerBox;
            if (datePicker == null)
            {
                return;
            }

            var newDate = e.NewValue as DateTime?;

            // Only the Minute component is checked. A null date, or one whose Minute is 0, takes
            // this branch. Any other value resets InitState to 1 and returns without touching the
            // drop-down.
            if (newDate == null || newDate.Value.Minute == 0)
            {
                // From 0 the state jumps straight to 2, so the first qualifying change already
                // reaches the closing branch below.
                var initState = (int)datePicker.GetValue(InitStateProperty);
                if (initState == 0)
                {
                    datePicker.SetValue(InitStateProperty, 2);
                }

                SetDisplayValue(datePicker, newDate);
            }
            else
            {
                datePicker.SetValue(InitStateProperty, 1);
                SetDisplayValue(datePicker, newDate);
                return;
            }

            var state = (int)datePicker.GetValue(InitStateProperty);

            // Trace: after a value with a nonzero Minute, InitState is 1. The next qualifying
            // change raises it to 2 and keeps the drop-down open. Every later qualifying change
            // closes the drop-down unless StaysOpen is true.
            if (state < 2)
            {
                state++;
                datePicker.SetValue(InitStateProperty, state);
            }
            else
            {
                if (!datePicker.StaysOpen)
                {
                    // SetCurrentValue leaves any binding on IsDropDownOpen in place.
                    datePicker.SetCurrentValue(IsDropDownOpenProperty, false);
                }
            }
        }

        private static void SetDisplayValue(DatePickerBox box, DateTime? value = null)
        {
            // An explicit value takes precedence over SelectedDate. With null, SelectedDate is
            // used instead, and if that is null too the text becomes empty.
            DateTime? picked = box.SelectedDate;
            if (value != null)
            {
                picked = value.Value;
            }

            if (picked == null)
            {
                box.SelectedDateValue = string.Empty;
                return;
            }

            var @switch = box.CalendarMode;
            switch (@switch)
            {
                case CalendarMode.Month:
                    box.SelectedDateValue = picked.Value.ToShortDateString();
                    break;
                case CalendarMode.Year:
                    box.SelectedDateValue = picked.Value.ToString("Y");
                    break;
                case CalendarMode.Decade:
                    box.SelectedDateValue = picked.Value.ToString("yyyy");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

/*
 * Implements an expandable color picker in which every input path converges on one working color,
 * tempColor. Base color commands, palette selection, hex text, the R, G and B properties, the
 * brightness value L and the old color each set tempColor. Each then calls some of the
 * UpdateIntern*, UpdateSliderColor and UpdateNewColor helpers to refresh the other views, skipping
 * the view it came from, so the updates do not feed back into themselves. Hex, L, R, G and B
 * notifications are posted to the dispatcher and arrive after the current change finishes, while
 * NewColor, the preview and the selected palette entry change at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls.Resources;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The template must supply all four named parts. OnApplyTemplate casts each FindName result
    /// and hooks the slider at once, and the R, G and B setters use the text boxes, so those
    /// setters need the template applied first.
    /// </summary>
    [TemplatePart(Name = "PART_Slider", Type = typeof(Slider))]
    [TemplatePart(Name = "PART_RBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_GBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_BBox", Type = typeof(TextBox))]
    public class ColorPicker : Expander, INotifyPropertyChanged
    {
        /// <summary>
        /// The default list is built once, when the type is initialized, so every instance without
        /// its own value shares that same list object.
        /// </summary>
        public static readonly DependencyProperty BaseColorsProperty =
            DependencyProperty.Register(
                nameof(BaseColors),
                typeof(IEnumerable<BaseColor>),
                typeof(ColorPicker),
                new PropertyMetadata(ColorPickerHelper.GetBaseColors()));

        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register(
                nameof(Content),
                typeof(IColorPickerPreview),
                typeof(ColorPicker),
                new PropertyMetadata(null));

        /// <summary>
        /// Holds tempColor's hue and saturation at lightness 0.5, as set by UpdateSliderColor; the
        /// L setter builds its color from this value rather than from tempColor.
        /// </summary>
        public static readonly DependencyProperty SliderColorProperty =
            DependencyProperty.Register(
                nameof(SliderColor),
                typeof(Color),
                typeof(ColorPicker),
                new PropertyMetadata(new Color()));

        /// <summary>
        /// Assigning the old color also loads it into every editor and into NewColor, through
        /// OnOldColorPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty OldColorProperty =
            DependencyProperty.Register(
                nameof(OldColor),
                typeof(Color),
                typeof(ColorPicker),
                new PropertyMetadata(new Color(), OnOldColorPropertyChanged));

        /// <summary>
        /// Binds two way by default, so a bound source receives every color the user produces; the
        /// control writes it with SetCurrentValue so that such a binding stays in place.
        /// </summary>
        public static readonly DependencyProperty NewColorProperty =
            DependencyProperty.Register(
                nameof(NewColor),
                typeof(Color),
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(new Color(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnNewColorPropertyChanged));

        public static readonly DependencyProperty BaseLineHeightProperty =
            DependencyProperty.Register(
                  nameof(BaseLineHeight),
                  typeof(double),
                  typeof(ColorPicker),
                  new PropertyMetadata(0.0));

        public static readonly DependencyProperty CustomColorsProperty =
            DependencyProperty.Register(
                nameof(CustomColors),
                typeof(IEnumerable<CustomColor>),
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register(
                nameof(HeaderText),
                typeof(string),
                typeof(ColorPicker),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NewColorLabelProperty =
            DependencyProperty.Register(
                nameof(NewColorLabel),
                typeof(string),
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(Controls.Resources.Resources.ColorPicker_Label_NewColor));

        public static readonly DependencyProperty OldColorLabelProperty =
            DependencyProperty.Register(
                nameof(OldColorLabel),
                typeof(string),
                typeof(ColorPicker),
                new PropertyMetadata(Controls.Resources.Resources.ColorPicker_Label_OldColor));

        /// <summary>
        /// Selecting an entry copies its color into the editors, and later edits are written back
        /// into that same entry by UpdateSelectedCustomColor.
        /// </summary>
        public static readonly DependencyProperty SelectedCustomColorProperty =
            DependencyProperty.Register(
                nameof(SelectedCustomColor),
                typeof(CustomColor),
                typeof(ColorPicker),
                new PropertyMetadata(null, OnSelectedCustomColorPropertyChanged));

        /// <summary>
        /// Gets or sets a collection of errors.
        /// </summary>
        public static readonly DependencyProperty ErrorsProperty =
            DependencyProperty.Register(
                nameof(Errors),
                typeof(IEnumerable<IError>),
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// NaN is the default width, which WPF layout treats as automatic sizing.
        /// </summary>
        public static readonly DependencyProperty HeaderLabelWidthProperty =
            DependencyProperty.Register(
                nameof(HeaderLabelWidth),
                typeof(double),
                typeof(ColorPicker),
                new PropertyMetadata(double.NaN));

        /// <summary>
        /// Writing a well-formed hex string loads that color; any other text is stored but changes
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty HexValueProperty =
            DependencyProperty.Register(
                nameof(HexValue),
                typeof(string),
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnHexValuePropertyChanged));

        /// <summary>
        /// Channel values behind R, G and B. They stay null until a color is first loaded or a
        /// channel is set, and TryConvertToColor refuses to build a color while any of them is
        /// null.
        /// </summary>
        private byte? b;

        private TextBox bBox;

        private byte? g;

        private TextBox gBox;

        /// <summary>
        /// Lightness behind L. UpdateInternL writes this field directly so that refreshing it does
        /// not run the L setter.
        /// </summary>
        private double l;

        /// <summary>
        /// Pointer position as a fraction of the slider width, measured from the right edge: 0 at
        /// the right, 1 at the left. Set by SliderMouseMove.
        /// </summary>
        private double mousePosOnSlider;

        private byte? r;

        private TextBox rBox;

        private Slider slider;

        /// <summary>
        /// The working color shared by every path; each update helper reads it, so it must be
        /// assigned before they run.
        /// </summary>
        private Color tempColor;

        private string thumbToolTip;

        static ColorPicker()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(typeof(ColorPicker)));
        }

        public ColorPicker()
        {
            // Seeds the palette with new CustomColor objects copied from the first eight base
            // colors, so palette entries are separate objects from the base colors.
            CustomColors =
                new ObservableCollection<CustomColor>(
                    ColorPickerHelper.GetBaseColors()
                                     .Take(8)
                                     .Select(baseColor => new CustomColor
                                                          {
                                                              Color = baseColor.Color
                                                          }));
            // A default preview is assigned here; Loaded later pushes whatever tempColor holds by
            // then into it.
            var myCustomPreview = new ColorPickerPreview();

            Content = myCustomPreview;
            Loaded += ColorPickerLoaded;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Input above 255 is clamped to 255 and null becomes 0; in both cases the text box's Text
        /// is invalidated so it re-evaluates against the stored value instead of keeping the typed
        /// text. For example, typing 300 stores 255. Only when all three channels are known do hex,
        /// L, the slider color and NewColor follow.
        /// </summary>
        public int? B
        {
            get
            {
                return b;
            }

            set
            {
                if (value != null)
                {
                    if (value > 255)
                    {
                        bBox.InvalidateProperty(TextBox.TextProperty);
                        b = 255;
                    }
                    else
                    {
                        b = Convert.ToByte(value.Value);
                    }
                }
                else
                {
                    bBox.InvalidateProperty(TextBox.TextProperty);
                    b = 0;
                }

                RaisePropertyChanged();
                Color? color;
                if (TryConvertToColor(out color, r, g, b))
                {
                    tempColor = color.Value;
                    UpdateInternHex();
                    UpdateInternL();
                    UpdateSliderColor();
                    UpdateNewColor();
                }
            }
        }

        /// <summary>
        /// Creates a new command on every read; running it loads the given base color through
        /// OnBaseColorChanged.
        /// </summary>
        public ICommand BaseColorChangedCommand => new DelegateCommand<BaseColor>(OnBaseColorChanged);

        public IEnumerable<BaseColor> BaseColors
        {
            get { return (IEnumerable<BaseColor>)GetValue(BaseColorsProperty); }
            set { SetValue(BaseColorsProperty, value); }
        }

        public double BaseLineHeight
        {
            get
            {
                return (double)GetValue(BaseLineHeightProperty);
            }

            set
            {
                SetValue(BaseLineHeightProperty, value);
            }
        }

        public IColorPickerPreview Content
        {
            get
            {
                return (IColorPickerPreview)GetValue(ContentProperty);
            }

            set
            {
                SetValue(ContentProperty, value);
            }
        }

        public IEnumerable<CustomColor> CustomColors
        {
            get
            {
                return (IEnumerable<CustomColor>)GetValue(CustomColorsProperty);
            }

            set
            {
                SetValue(CustomColorsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a collection of errors.
        /// </summary>
        public IEnumerable<IError> Errors
        {
            get
            {
                return (IEnumerable<IError>)GetValue(ErrorsProperty);
            }

            set
            {
                SetValue(ErrorsProperty, value);
            }
        }

        /// <summary>
        /// Same clamping and update chain as B, applied to the green channel and its text box.
        /// </summary>
        public int? G
        {
            get
            {
                return g;
            }

            set
            {
                if (value != null)
                {
                    if (value > 255)
                    {
                        gBox.InvalidateProperty(TextBox.TextProperty);
                        g = 255;
                    }
                    else
                    {
                        g = Convert.ToByte(value.Value);
                    }
                }
                else
                {
                    gBox.InvalidateProperty(TextBox.TextProperty);
                    g = 0;
                }

                RaisePropertyChanged();
                Color? color;
                if (TryConvertToColor(out color, r, g, b))
                {
                    tempColor = color.Value;
                    UpdateInternHex();
                    UpdateInternL();
                    UpdateSliderColor();
                    UpdateNewColor();
                }
            }
        }

        public double HeaderLabelWidth
        {
            get
            {
                return (double)GetValue(HeaderLabelWidthProperty);
            }

            set
            {
                SetValue(HeaderLabelWidthProperty, value);
            }
        }

        private object Header { get; set; }

        public string HeaderText
        {
            get
            {
                return (string)GetValue(HeaderTextProperty);
            }

            set
            {
                SetValue(HeaderTextProperty, value);
            }
        }

        public string HexValue
        {
            get
            {
                return (string)GetValue(HexValueProperty);
            }

            set
            {
                SetValue(HexValueProperty, value);
            }
        }

        /// <summary>
        /// Applies the given lightness to SliderColor, which carries the current hue and
        /// saturation. Every slider move therefore starts from the same base, and repeated moves do
        /// not compound. R, G, B and hex follow, but SliderColor is left unchanged so it stays the
        /// base for the next move.
        /// </summary>
        public double L
        {
            get
            {
                return l;
            }

            set
            {
                l = value;
                RaisePropertyChanged();
                var hlsColor = HLSColor.FromRGB(SliderColor);
                hlsColor.L = value;
                tempColor = hlsColor.ToRGB();
                UpdateInternRGB();
                UpdateInternHex();

                UpdateNewColor();
            }
        }

        public Color NewColor
        {
            get
            {
                return (Color)GetValue(NewColorProperty);
            }

            set
            {
                SetValue(NewColorProperty, value);
            }
        }

        public string NewColorLabel
        {
            get
            {
                return (string)GetValue(NewColorLabelProperty);
            }

            set
            {
                SetValue(NewColorLabelProperty, value);
            }
        }

        public Color OldColor
        {
            get
            {
                return (Color)GetValue(OldColorProperty);
            }

            set
            {
                SetValue(OldColorProperty, value);
            }
        }

        public string OldColorLabel
        {
            get
            {
                return (string)GetValue(OldColorLabelProperty);
            }

            set
            {
                SetValue(OldColorLabelProperty, value);
            }
        }

        /// <summary>
        /// Only ever opens the expander; nothing here collapses it.
        /// </summary>
        public ICommand OpenCloseExpanderCommand => new DelegateCommand(OnOpenCloseExpander);

        /// <summary>
        /// Same clamping and update chain as B, applied to the red channel and its text box.
        /// </summary>
        public int? R
        {
            get
            {
                return r;
            }

            set
            {
                if (value != null)
                {
                    if (value > 255)
                    {
                        rBox.InvalidateProperty(TextBox.TextProperty);
                        r = 255;
                    }
                    else
                    {
                        r = Convert.ToByte(value.Value);
                    }
                }
                else
                {
                    rBox.InvalidateProperty(TextBox.TextProperty);
                    r = 0;
                }

                RaisePropertyChanged();
                Color? color;
                if (TryConvertToColor(out color, r, g, b))
                {
                    tempColor = color.Value;
                    UpdateInternHex();
                    UpdateInternL();
                    UpdateSliderColor();
                    UpdateNewColor();
                }
            }
        }

        /// <summary>
        /// Creates a new command on every read; running it reloads OldColor into every editor.
        /// </summary>
        public ICommand ResetOldColorCommand => new DelegateCommand(OnResetOldColor);

        public CustomColor SelectedCustomColor
        {
            get
            {
                return (CustomColor)GetValue(SelectedCustomColorProperty);
            }

            set
            {
                SetValue(SelectedCustomColorProperty, value);
            }
        }

        public Color SliderColor
        {
            get
            {
                return (Color)GetValue(SliderColorProperty);
            }

            set
            {
                SetValue(SliderColorProperty, value);
            }
        }

        public string ThumbToolTip
        {
            get { return thumbToolTip; }
            set
            {
                thumbToolTip = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Looks up each part by name and subscribes to the slider's MouseMove, which drives the
        /// brightness tooltip.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            slider = (Slider)Template.FindName("PART_Slider", this);
            slider.MouseMove += SliderMouseMove;
            rBox = (TextBox)Template.FindName("PART_RBox", this);

            gBox = (TextBox)Template.FindName("PART_GBox", this);

            bBox = (TextBox)Template.FindName("PART_BBox", this);
        }

        /// <summary>
        /// Unpacks the change and forwards both strings to HexValueChanged, which uses only the new
        /// one.
        /// </summary>
        private static void OnHexValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var colorPicker = d as ColorPicker;

            if (colorPicker == null)
            {
                return;
            }

            var old = (string)e.OldValue;
            var @new = (string)e.NewValue;

            colorPicker.HexValueChanged(old, @new);
        }

        private static void OnNewColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var colorPicker = d as ColorPicker;

            if (colorPicker == null)
            {
                return;
            }

            var newValue = e.NewValue;
        }

        /// <summary>
        /// Passes the new old color through HLS and back before making it the working color. It
        /// then refreshes every view with ResetOldColor, so assigning OldColor also replaces
        /// NewColor.
        /// </summary>
        private static void OnOldColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var colorPicker = d as ColorPicker;

            if (colorPicker == null || e.NewValue == null)
            {
                return;
            }

            var oldColor = (Color)e.NewValue;
            var hls = HLSColor.FromRGB(oldColor);
            var color = hls.ToRGB();

            colorPicker.tempColor = color;
            colorPicker.ResetOldColor();
        }

        /// <summary>
        /// Loading a palette entry refreshes every view, including NewColor; UpdateNewColor then
        /// writes tempColor back into the same entry, which already holds that color. Clearing the
        /// selection returns early and keeps the current color.
        /// </summary>
        private static void OnSelectedCustomColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var colorPicker = d as ColorPicker;

            if (colorPicker == null || e.NewValue == null)
            {
                return;
            }

            colorPicker.tempColor = ((CustomColor)e.NewValue).Color;
            colorPicker.UpdateInternRGB();
            colorPicker.UpdateInternHex();
            colorPicker.UpdateInternL();
            colorPicker.UpdateSliderColor();
            colorPicker.UpdateNewColor();
        }

        /// <summary>
        /// For example, r 10, g 20 and b null return false with color null, so the calling setter
        /// skips its update chain.
        /// </summary>
        private static bool TryConvertToColor(out Color? color, byte? r, byte? g, byte? b)
        {
            if (g != null && r != null && b != null)
            {
                color = Color.FromRgb(r.Value, g.Value, b.Value);
                return true;
            }

            color = null;
            return false;
        }

        /// <summary>
        /// Runs when the control is loaded and gives the preview the current working color.
        /// </summary>
        private void ColorPickerLoaded(object sender, RoutedEventArgs e)
        {
            UpdateConentColor();
        }

        /// <summary>
        /// Only a non-empty string that passes IsHexColor changes the color, so partial text typed
        /// so far is left alone. Hex is not rewritten here, so the text the user typed stays as it
        /// is.
        /// </summary>
        private void HexValueChanged(string oldValue, string newValue)
        {
            if (!string.IsNullOrEmpty(newValue) && newValue.IsHexColor())
            {
                tempColor = HexColorExtension.GetColorFromHex(newValue);
                UpdateInternRGB();
                UpdateInternL();
                UpdateSliderColor();
                UpdateNewColor();
            }
        }

        /// <summary>
        /// Round-trips the base color through HLS and refreshes RGB, hex and L. SliderColor is set
        /// to that color as it is, rather than through UpdateSliderColor.
        /// </summary>
        private void OnBaseColorChanged(BaseColor color)
        {
            var hls = HLSColor.FromRGB(color.Color);

            tempColor = hls.ToRGB();
            UpdateInternRGB();
            UpdateInternHex();
            UpdateInternL();
            SetCurrentValue(SliderColorProperty, tempColor);

            UpdateNewColor();
        }

        private void OnOpenCloseExpander()
        {
            IsExpanded = true;
        }

        /// <summary>
        /// Raises PropertyChanged for the property named by the expression; the dispatched
        /// refreshes use it.
        /// </summary>
        private void OnPropertyChanged<T>(Expression<Func<T>> expression)
        {
            this.RaisePropertyChanged(expression, PropertyChanged);
        }

        /// <summary>
        /// Uses OldColor as it is, without the HLS round trip that OnOldColorPropertyChanged
        /// applies.
        /// </summary>
        private void OnResetOldColor()
        {
            tempColor = OldColor;
            ResetOldColor();
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Refreshes every view from tempColor, including SliderColor, which the L setter leaves
        /// unchanged.
        /// </summary>
        private void ResetOldColor()
        {
            UpdateInternRGB();
            UpdateInternHex();
            UpdateSliderColor();
            UpdateInternL();
            UpdateNewColor();
        }

        /// <summary>
        /// Turns the pointer's X into a fraction measured from the right edge. For example, width
        /// 200 and X 50 give 25, then 75, so mousePosOnSlider is 0.75.
        /// </summary>
        private void SliderMouseMove(object sender, MouseEventArgs e)
        {
            var mousePos = Mouse.GetPosition((IInputElement)sender);
            var pos = ((100d / (double)slider.ActualWidth) * mousePos.X);
            pos = 100d - pos;
            mousePosOnSlider = pos / 100d;
            UpdateThumbToolTip();
        }

        /// <summary>
        /// Does nothing while there is no preview.
        /// </summary>
        private void UpdateConentColor()
        {
            if (Content != null)
            {
                Content.Color = tempColor;
            }
        }

        /// <summary>
        /// Posted at DataBind priority, so the text is computed from tempColor as it stands when
        /// the callback runs. The comparison avoids setting the same string again. A new string
        /// goes through HexValueChanged, which reloads the same color without touching hex, so the
        /// chain ends there.
        /// </summary>
        private void UpdateInternHex()
        {
            Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        var hexValue = HexColorExtension.GetHexStringFromColor(tempColor);
                        if (hexValue != HexValue)
                        {
                            SetCurrentValue(HexValueProperty, hexValue);
                        }
                    }), DispatcherPriority.DataBind);
        }

        /// <summary>
        /// Writes the field rather than L, because the L setter would rebuild tempColor from
        /// SliderColor; only the change notification is raised.
        /// </summary>
        private void UpdateInternL()
        {
            Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        l = HLSColor.FromRGB(tempColor).L;
                        OnPropertyChanged(() => L);
                    }), DispatcherPriority.Background);
        }

        /// <summary>
        /// Writes the fields rather than R, G and B, whose setters would start their own update
        /// chain and touch the text boxes. The three notifications are posted at Background
        /// priority.
        /// </summary>
        private void UpdateInternRGB()
        {
            r = tempColor.R;
            g = tempColor.G;
            b = tempColor.B;

            Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        OnPropertyChanged(() => R);
                        OnPropertyChanged(() => G);
                        OnPropertyChanged(() => B);
                    }), DispatcherPriority.Background);
        }

        /// <summary>
        /// SetCurrentValue changes the value without replacing a binding on NewColor, so a two-way
        /// bound source still receives it. The preview and the selected palette entry then take the
        /// same color.
        /// </summary>
        private void UpdateNewColor()
        {
            SetCurrentValue(NewColorProperty, tempColor);

            UpdateConentColor();
            UpdateSelectedCustomColor();
        }

        /// <summary>
        /// Changes the selected entry in place; with no selection nothing changes.
        /// </summary>
        private void UpdateSelectedCustomColor()
        {
            var customSelectedColor = SelectedCustomColor;
            if (customSelectedColor != null)
            {
                customSelectedColor.Color = tempColor;
            }
        }

        /// <summary>
        /// Two colors that differ only in lightness give the same SliderColor, because the
        /// lightness is forced to 0.5 before converting back.
        /// </summary>
        private void UpdateSliderColor()
        {
            var hlscolor = HLSColor.FromRGB(tempColor);
            hlscolor.L = 0.5;
            SetCurrentValue(SliderColorProperty, hlscolor.ToRGB());
        }

        /// <summary>
        /// Left of center reads as brighter, because the fraction runs from the right edge.
        /// Continuing the example, 0.75 gives (0.75 - 0.5) * 200 = 50, so the tooltip reads 50%
        /// followed by the brighter label. A value of exactly 0.5 takes the darker branch and shows
        /// 0%.
        /// </summary>
        private void UpdateThumbToolTip()
        {
            Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        var addString = string.Empty;
                        double number = 0;
                        if (mousePosOnSlider > 0.5)
                        {
                            addString = Controls.Resources.Resources.ColorPicker_Label_RelativeColorChange_Brighter;
                            number = mousePosOnSlider - 0.5;
                            number *= 200;
                            number = Math.Round(number, 0);
                        }
                        else
                        {
                            addString = Controls.Resources.Resources.ColorPicker_Label_RelativeColorChange_Darker;
                            number = 0.5 - mousePosOnSlider;
                            number *= 200;
                            number = Math.Round(number, 0);
                        }

                        var builder = new StringBuilder();
                        builder.Append(number);
                        builder.Append("% ");
                        builder.Append(addString);

                        ThumbToolTip = builder.ToString();
                    }), DispatcherPriority.Background);
        }
    }
}

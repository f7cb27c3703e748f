/*
 * Extends the WPF slider for a color picker. Two dependency properties hold an overlay brush and
 * thumb tooltip content for the control template to bind. A command moves the thumb to the clicked
 * track position: it reads the mouse position relative to the slider, turns it into a fraction of
 * the width, mirrors it when the direction is reversed, and writes it to Value.
 */
using Ixtera.GARVEREN.Commands;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents a color picker slider control.
    /// </summary>
    public class ColorPickerSlider : Slider
    {
        #region Static Fields
        /// <summary>
        /// The overlay background dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlayBackgroundProperty =
            DependencyProperty.Register(nameof(OverlayBackground), typeof(Brush), typeof(ColorPickerSlider),
                new PropertyMetadata(null));

        /// <summary>
        /// The thumb tool tip content dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbToolTipContentProperty =
            DependencyProperty.Register(nameof(ThumbToolTipContent), typeof(object), typeof(ColorPickerSlider),
                new PropertyMetadata(null));
        #endregion

        #region Ctor.
        static ColorPickerSlider()
        {
            // Overriding the default style key makes WPF look up a theme style keyed by
            // ColorPickerSlider instead of reusing the base Slider style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPickerSlider), new FrameworkPropertyMetadata(typeof(ColorPickerSlider)));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the overlay background for the color picker slider control.
        /// </summary>
        /// <value>
        /// The overlay background.
        /// </value>
        public Brush OverlayBackground
        {
            get => (Brush) GetValue(OverlayBackgroundProperty);
            set => SetValue(OverlayBackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the content of the thumb tool tip for the color picker slider control.
        /// </summary>
        /// <value>
        /// The content of the thumb tool tip.
        /// </value>
        public object ThumbToolTipContent
        {
            get => GetValue(ThumbToolTipContentProperty);
            set => SetValue(ThumbToolTipContentProperty, value);
        }

        /// <summary>
        /// Gets the track button command for the color picker slider control.
        /// </summary>
        /// <value>
        /// The track button command.
        /// </value>
        public ICommand TrackButtonCommand
        {
            get
            {
                // Each read of the property builds a new command that wraps OnTrackButtonClick.
                return new DelegateCommand(OnTrackButtonClick);
            }
        }

        private void OnTrackButtonClick()
        {
            var mousePosition = Mouse.GetPosition(this);
            // This is the pointer's X position as a percentage of ActualWidth; for example, a
            // width of 200 and an X of 50 gives 25.
            double value = (100.0 / this.ActualWidth) * mousePosition.X;
            if (this.IsDirectionReversed)
            {
                // A reversed slider counts from the right edge, so 25 becomes 75.
                value = 100.0 - value;
            }

            // Dividing by 100 stores a fraction of the width, so 25 becomes 0.25; SetCurrentValue
            // changes Value while keeping any binding or style setter on it in place.
            this.SetCurrentValue(Slider.ValueProperty, (value / 100.0));
        }

        #endregion

    }
}

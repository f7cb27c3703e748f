/*
 * Shows the picked color alongside a fixed sine curve whose points are computed once per instance,
 * in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Controls
{
    public class ColorPickerPreview : Control, IColorPickerPreview
    {
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register(
                nameof(Color),
                typeof(Color),
                typeof(ColorPickerPreview),
                new PropertyMetadata(new Color()));

        public static readonly DependencyProperty PointsProperty =
            DependencyProperty.Register(
                nameof(Points),
                typeof(PointCollection),
                typeof(ColorPickerPreview),
                new PropertyMetadata(null));

        static ColorPickerPreview()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ColorPickerPreview),
                new FrameworkPropertyMetadata(typeof(ColorPickerPreview)));
        }

        public ColorPickerPreview()
        {
            CreateSeriesPoints();
        }

        public Color Color
        {
            get
            {
                return (Color)GetValue(ColorProperty);
            }

            set
            {
                SetValue(ColorProperty, value);
            }
        }

        public PointCollection Points
        {
            get
            {
                return (PointCollection)GetValue(PointsProperty);
            }

            set
            {
                SetValue(PointsProperty, value);
            }
        }

        /// <summary>
        /// Samples i from 0.5 to just under 3.5 in steps of 0.01, giving about 300 points. X is (i
        /// - 0.5) * 86, running from 0 to about 257, and Y is sin(i * pi) * 60, spanning -60 to 60.
        /// Every point is then shifted up by the magnitude of the lowest Y plus 20, so Y runs from
        /// about 20 to 140 and never goes negative.
        /// </summary>
        private void CreateSeriesPoints()
        {
            var points = new List<Point>();
            for (var i = 0.5; i < 3.5; i = i + 0.01)
            {
                var point = new Point((i - 0.5) * 86, Math.Sin(i * Math.PI) * 60);
                points.Add(point);
            }

            var minValue = points.Min(p => p.Y);
            minValue = Math.Abs(minValue) + 20;

            // The points are copied out and the list is refilled, so the shifted values replace
            // the originals in the same order.
            var temp = new Point[points.Count];
            points.CopyTo(temp);
            points.Clear();

            foreach (var point in temp)
            {
                points.Add(new Point(point.X, point.Y + minValue));
            }

            Points = new PointCollection(points);
        }
    }
}

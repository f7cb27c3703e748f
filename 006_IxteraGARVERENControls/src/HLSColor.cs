/*
 * Holds a colour as hue, lightness, saturation and alpha, with property-change notification, and
 * converts to and from a WPF Color. H is in degrees from 0 to 360; L, S and A lie between 0 and 1.
 * FromRGB scales each channel to 0–1 and gets L from the channel extremes, S from their spread,
 * and H from whichever channel is largest. ToRGB builds two intermediate values from L and S and
 * reads each channel through SetColor at hue offsets of +1/3, 0 and −1/3.
 */
using System;
using System.Windows.Media;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Controls
{
    public class HLSColor : ViewModelBase
    {
        #region Properties

        public double A
        {
            get { return a; }
            set { a = value; RaisePropertyChanged(() => A); }
        }

        public double H
        {
            get { return h; }
            set { h = value; RaisePropertyChanged(() => H); }
        }

        public double L
        {
            get { return l; }
            set { l = value; RaisePropertyChanged(() => L); }
        }

        public double S
        {
            get { return s; }
            set { s = value; RaisePropertyChanged(() => S); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Worked example for pure red (255, 0, 0): max = 1 and min = 0, so L = 0.5; L is not below
        /// 0.5, so S = 1 / (2 − 1 − 0) = 1; red is the maximum, so H = (0 − 0) / 1 × 60 = 0.
        /// </summary>
        public static HLSColor FromRGB(Color rgbColor)
        {
            var hlsColor = new HLSColor();

            var red = rgbColor.R / 255.0;
            var green = rgbColor.G / 255.0;
            var blue = rgbColor.B / 255.0;
            var alpha = rgbColor.A / 255.0;

            var min = Math.Min(red, Math.Min(green, blue));
            var max = Math.Max(red, Math.Max(green, blue));
            var dif = max - min;

            // set luminance
            if (max == min)
            {
                hlsColor.H = 0;
                hlsColor.S = 0;
                hlsColor.L = max;
                hlsColor.A = alpha;
                return hlsColor;
            }
            hlsColor.L = (min + max) / 2;

            if (hlsColor.L < 0.5)
            {
                hlsColor.S = dif / (max + min);
            }
            else
            {
                hlsColor.S = dif / (2 - max - min);
            }

            // check colors
            if (red == max)
            {
                hlsColor.H = (green - blue) / dif;
            }
            if (green == max)
            {
                hlsColor.H = 2 + (blue - red) / dif;
            }
            if (blue == max)
            {
                hlsColor.H = 4 + (red - green) / dif;
            }

            hlsColor.H *= 60;
            // A negative hue, such as the one from red being largest while blue is above green, is
            // wrapped into 0–360.
            if (hlsColor.H < 0)
            {
                hlsColor.H += 360;
            }

            hlsColor.A = alpha;
            return hlsColor;
        }

        /// <summary>
        /// Reverses the example above: H = 0, S = 1, L = 0.5 gives temp1 = 1 and temp2 = 0; red at
        /// t = 1/3 returns temp1, which is 255; green at t = 0 returns 0; blue at t = −1/3 wraps to
        /// 2/3 and returns temp2, which is 0.
        /// </summary>
        public Color ToRGB()
        {
            var color = new Color();
            var hlsColor = this;

            // The grey path truncates with a byte cast, while the coloured path rounds.
            if (hlsColor.S == 0.0)
            {
                color.R = (byte)(hlsColor.L * 255);
                color.G = (byte)(hlsColor.L * 255);
                color.B = (byte)(hlsColor.L * 255);
                color.A = (byte)(hlsColor.A * 255);
                return color;
            }

            double temp1;
            if (hlsColor.L < 0.5)
            {
                temp1 = hlsColor.L * (1.0 + hlsColor.S);
            }
            else
            {
                temp1 = hlsColor.L + hlsColor.S - (hlsColor.L * hlsColor.S);
            }
            double temp2 = (2 * hlsColor.L) - temp1;

            double t3;
            double redTemp, greenTemp, blueTemp;
            t3 = (hlsColor.H / 360);
            var tempRed = t3 + 0.3333333333333333;
            redTemp = SetColor(temp1, temp2, tempRed);

            var tempGreen = t3;
            greenTemp = SetColor(temp1, temp2, tempGreen);
            var tempBlue = t3 - 0.3333333333333333;
            blueTemp = SetColor(temp1, temp2, tempBlue);

            color.R = (byte)Math.Round(redTemp * 255);
            color.G = (byte)Math.Round(greenTemp * 255);
            color.B = (byte)Math.Round(blueTemp * 255);
            color.A = (byte)Math.Round(hlsColor.A * 255);
            return color;
        }

        /// <summary>
        /// Wraps t3 into 0–1 once, then uses one of four pieces: a rising ramp below 1/6, t1 up to
        /// 1/2, a falling ramp up to 2/3, and t2 otherwise.
        /// </summary>
        private double SetColor(double t1, double t2, double t3)
        {
            if (t3 < 0)
            {
                t3++;
            }
            if (t3 > 1)
            {
                t3--;
            }

            if (6 * t3 < 1)
            {
                return t2 + (t1 - t2) * 6 * t3;
            }
            if (2 * t3 < 1)
            {
                return t1;
            }
            if (3 * t3 < 2)
            {
                return t2 + (t1 - t2) * (0.6666666666666666 - t3) * 6;
            }
            return t2;
        }
        
        #endregion
        #region private members

        /// <summary>
        /// Alpha starts at 1.0, so a new HLSColor is fully opaque.
        /// </summary>
        double a = 1.0;
        double h;
        double l;
        double s;

        #endregion 
    }
}

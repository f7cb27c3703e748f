/*
 * A XAML markup extension that produces a three-stop GradientStopCollection between Color1 and
 * Color2. The middle stop sits at Center percent, so Center 30 gives an offset of 0.3.
 */
using System.Collections.Generic;
using System.Windows.Markup;
using System.Windows.Media;
using System;

namespace Ixtera.GARVEREN.Skins.Hid.Helper
{
    public class GradientCalculator : MarkupExtension
    {
        public GradientCalculator()
        {
        }

        public GradientCalculator(System.Windows.Media.Color color1, System.Windows.Media.Color color2, int center)
        {
            this.Color1 = color1;
            this.Color2 = color2;
            this.Center = center;
        }

        public int Center { get; set; }

        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            List<Color> gradients = this.GetGradients(this.Color1, this.Color2);
            GradientStopCollection result = new GradientStopCollection();
            result.Add(new GradientStop(gradients[0], 0));
            // Center is divided by 100.0 so that an int percentage maps into the 0 to 1 offset
            // range.
            result.Add(new GradientStop(gradients[1], this.Center / 100.0));
            result.Add(new GradientStop(gradients[2], 1));

            return result;
        }

        private List<Color> GetGradients(System.Windows.Media.Color start, System.Windows.Media.Color end)
        {
            int steps = 3;

            var colorList = new List<Color>();

            // Each channel uses integer division, and with steps at 3 the divisor is 2. A start R
            // of 0 and end R of 255 give step 127 and a middle R of 127. A start of 200 and end of
            // 100 give step -50 and a middle of 150. The loop runs once, yielding exactly three
            // colors.
            var stepA = (end.A - start.A) / (steps - 1);
            var stepR = (end.R - start.R) / (steps - 1);
            var stepG = (end.G - start.G) / (steps - 1);
            var stepB = (end.B - start.B) / (steps - 1);

            colorList.Add(start);

            for (int i = 1; i < steps - 1; i++)
            {
                colorList.Add(Color.FromArgb(
                    (byte)(start.A + (stepA * i)),
                    (byte)(start.R + (stepR * i)),
                    (byte)(start.G + (stepG * i)),
                    (byte)(start.B + (stepB * i))));
            }

            colorList.Add(end);
            return colorList;
        }
    }
}

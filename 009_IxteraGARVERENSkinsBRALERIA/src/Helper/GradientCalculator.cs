/*
 * Supplies, as a XAML markup extension, a three-stop gradient from Color1 to Color2 whose middle
 * stop sits at Center percent (30 gives offset 0.3) and has the colour halfway between them.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Helper
{
    using System.Collections.Generic;
    using System.Windows.Media;
    using System.Windows.Markup;

    public class GradientCalculator : MarkupExtension
    {
        /// <summary>
        /// The parameterless constructor lets XAML create the extension and set Color1, Color2 and
        /// Center as properties.
        /// </summary>
        public GradientCalculator()
        {
        }
        
        public GradientCalculator(Color color1, Color color2, int center)
        {
            this.Color1 = color1;
            this.Color2 = color2;
            this.Center = center;
        }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            var gradientStops = this.GetGradients(this.Color1, this.Color2);
            var collection = new GradientStopCollection()
                  {
                      new GradientStop(gradientStops[0], 0d), 
                      new GradientStop(gradientStops[1], Center / 100d),
                      new GradientStop(gradientStops[2], 1d)
                  };

            return collection;
        }

        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public int Center { get; set; }

        private List<Color> GetGradients(Color start, Color end)
        {
            const int Steps = 3;
            List<Color> colors = new List<Color>();

            // With Steps of 3 each channel moves by half its difference, truncated toward zero:
            // red 10 to 255 gives a step of 122 and a middle red of 132. The middle value lies
            // between the two bytes, so the byte casts below never wrap.
            var alfaStep = (end.A - start.A) / (Steps - 1);
            var redStep = (end.R - start.R) / (Steps - 1);
            var greenStep = (end.G - start.G) / (Steps - 1);
            var blueStep = (end.B - start.B) / (Steps - 1);

               colors.Add(start);

            for (int i = 1; i < Steps - 1; i++)
            {
                colors.Add(Color.FromArgb((byte)(start.A + (alfaStep * i)), (byte)(start.R + (redStep * i)), (byte)(start.G + (greenStep * i)), (byte)(start.B + (blueStep * i))));
            }

            colors.Add(end);

            return colors;
        }
    }
}

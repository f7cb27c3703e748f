/*
 * Holds a mutable Minimum and Maximum pair as public fields.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Infrastructure
{
    public class ZoombarRange
    {
        public double Minimum;

        public double Maximum;
    }
}

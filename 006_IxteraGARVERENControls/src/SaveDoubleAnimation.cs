/*
 * A DoubleAnimation that treats a NaN default destination as 0, so animating a property whose
 * current value is NaN, such as an unset Width, interpolates toward 0.
 */
using System.Windows.Media.Animation;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Takes care of cases of unanimated property with NaN value
    /// </summary>
    internal class SaveDoubleAnimation : DoubleAnimation
    {
        #region Protected Methods

        protected override double GetCurrentValueCore(double defaultOriginValue, double defaultDestinationValue, AnimationClock animationClock)
        {
            if (double.IsNaN(defaultDestinationValue))
            {
                defaultDestinationValue = 0;
            }
            return base.GetCurrentValueCore(defaultOriginValue, defaultDestinationValue, animationClock);
        }

        #endregion
    }
}

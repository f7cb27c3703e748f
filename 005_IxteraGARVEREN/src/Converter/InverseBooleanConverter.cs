/*
 * Sets the inherited True result to false and False to true.
 */
namespace Ixtera.GARVEREN.Converter
{
    public class InverseBooleanConverter : BooleanConverter<bool>
    {
        public InverseBooleanConverter()
        {
            True = false;
            False = true;
        }
    }
}

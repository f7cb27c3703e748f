/*
 * Three-level quality rating whose values rise from Bad 0 to Good 2, so they compare in order.
 */
namespace Ixtera.GARVEREN
{
    public enum QualityType
    {
        Bad = 0,
        Uncertain = 1,
        Good = 2
    }
}

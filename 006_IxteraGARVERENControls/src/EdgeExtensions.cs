/*
 * Classifies an Edge as horizontal (Top, Bottom) or vertical (Left, Right); any other Edge value
 * counts as neither.
 */
using Ixtera.GARVEREN.Controls;

namespace Ixtera.GARVEREN.Controls
{
    public static class EdgeExtensions
    {
        public static bool IsHorizontal(this Edge edge) => edge == Edge.Top || edge == Edge.Bottom;

        public static bool IsVertical(this Edge edge) => edge == Edge.Left || edge == Edge.Right;
    }
}

/*
 * Holds a rectangular span as a start and an end Position, each given as a row and column pair.
 */
namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    public class Range
    {
        internal Range(int rowStart, int colStart, int rowEnd, int colEnd)
        {
            Start = new Position(rowStart, colStart);
            End = new Position(rowEnd, colEnd);
        }

        public Position Start { get; }

        public Position End { get; }
    }
}

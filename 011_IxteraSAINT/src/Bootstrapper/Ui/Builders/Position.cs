namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    /// <summary>
    /// A line and column in a file (one end of a <see cref="Range"/>).
    /// </summary>
    public class Position
    {
        internal Position(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }

        public int Column { get; }
    }
}

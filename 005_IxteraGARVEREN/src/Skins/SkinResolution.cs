/*
 * Holds an immutable width and height pair, set once in the constructor and exposed through
 * read-only properties.
 */
namespace Ixtera.GARVEREN.Skins
{
    public class SkinResolution
    {
        #region Creation

        public SkinResolution(double width, double height)
        {
            Width = width;
            Height = height;
        }

        #endregion
        #region Properties

        public double Height { get; }

        public double Width { get; }

        #endregion
    }
}

using System.Runtime.InteropServices;

namespace Ixtera.SAINT.Natives
{
    /// <summary>
    /// The x- and y-coordinates of a point (Win32 POINT).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// The edges of a rectangle (Win32 RECT).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

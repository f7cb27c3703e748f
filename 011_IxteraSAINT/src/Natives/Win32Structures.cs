/*
 * Sequential-layout copies of Win32 window structures passed to native calls, so their field order
 * must stay exactly as declared.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixtera.SAINT.Natives
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    internal struct WINDOWPLACEMENT
    {
        /// <summary>
        /// Win32 expects this to be set to the marshalled size of the struct before the placement
        /// is read or written.
        /// </summary>
        internal int length;
        internal int flags;
        internal int showCmd;
        internal POINT minPosition;
        internal POINT maxPosition;
        internal RECT normalPosition;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct MARGINS
    {
        internal int leftWidth;
        internal int rightWidth;
        internal int topHeight;
        internal int bottomHeight;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct MINMAXINFO
    {
        /// <summary>
        /// Matches the layout that comes with WM_GETMINMAXINFO, where Windows does not use
        /// ptReserved.
        /// </summary>
        internal POINT ptReserved;
        internal POINT ptMaxSize;
        internal POINT ptMaxPosition;
        internal POINT ptMinTrackSize;
        internal POINT ptMaxTrackSize;
    }

    [Flags]
    enum DWMNCRENDERINGPOLICY
    {
        DWMNCRP_USEWINDOWSTYLE,
        DWMNCRP_DISABLED,
        DWMNCRP_ENABLED,
        DWMNCRP_LAST
    }
}

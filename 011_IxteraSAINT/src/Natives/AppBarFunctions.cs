/*
 * Declares the shell32 app bar interop: message codes, edge and state constants, the APPBARDATA
 * layout and the SHAppBarMessage import. A caller fills APPBARDATA, picks an ABM message and
 * passes the struct by reference. Results come back in the struct and in the returned value.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixtera.SAINT.Natives
{
    public static class ABS
    {
        /// <summary>
        /// These are bit flags, so both states can be combined: Autohide | AlwaysOnTop gives 0x3.
        /// </summary>
        public const Int32 Autohide = 0x0000001;
        public const Int32 AlwaysOnTop = 0x0000002;
    }

    /// <summary>
    /// This enunm matches the HWND to one of the bar edges.
    /// See http://msdn2.microsoft.com/en-us/library/bb773007.aspx.
    /// </summary>
    public enum ABE : uint
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3
    }

    public enum ABM : uint
    {
        New = 0x00000000,
        Remove = 0x00000001,
        QueryPos = 0x00000002,
        SetPos = 0x00000003,
        GetState = 0x00000004,
        GetTaskbarPos = 0x00000005,
        Activate = 0x00000006,
        GetAutoHideBar = 0x00000007,
        SetAutoHideBar = 0x00000008,
        WindowPosChanged = 0x00000009,
        SetState = 0x0000000A,
    }
    public enum ABNotify : int
    {
        ABN_STATECHANGE = 0,
        ABN_POSCHANGED,
        ABN_FULLSCREENAPP,
        ABN_WINDOWARRANGE
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct APPBARDATA
    {
        /// <summary>
        /// By Win32 convention this must be set to the marshalled size of this struct before
        /// SHAppBarMessage is called.
        /// </summary>
        public UInt32 cbSize;
        public IntPtr hWnd;
        public UInt32 uCallbackMessage;
        public ABE uEdge;
        internal RECT rc;
        public Int32 lParam; 
    }
    public static class Shell32
    {
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern System.IntPtr SHAppBarMessage(ABM dwMessage, [In] ref APPBARDATA pData);
    }
    public enum TaskbarPosition
    {
        /// <summary>
        /// Left through Bottom take the values 0 to 3, the same values as ABE, so the two enums
        /// line up by number.
        /// </summary>
        Unknown = -1,
        Left,
        Top,
        Right,
        Bottom,
    }
}

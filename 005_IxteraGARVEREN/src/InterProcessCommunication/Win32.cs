/*
 * The user32 calls and structures the WM_COPYDATA broadcast uses.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
    /// <summary>
    /// BroadcastListener stores 1 with SetProp under a channel key, so a nonzero GetProp for that
    /// key marks a listener window.
    /// </summary>
    internal static class Win32
    {
        public const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// The callback for EnumChildWindows: returning nonzero goes on to the next window, and
        /// zero stops the enumeration.
        /// </summary>
        public delegate int EnumWindowsProc(IntPtr hWnd, int lParam);

        /// <summary>
        /// Flags that can be combined with | to control how SendMessageTimeout waits on the
        /// receiver.
        /// </summary>
        [Flags]
        public enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0x0,
            SMTO_BLOCK = 0x1,
            SMTO_ABORTIFHUNG = 0x2,
            SMTO_NOTIMEOUTIFNOTHUNG = 0x8
        }

        /// <summary>
        /// The sequential layout matches the native struct that WM_COPYDATA passes in lParam;
        /// cbData is the byte count of the buffer at lpData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern int EnumChildWindows(IntPtr hWndParent, EnumWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetProp(IntPtr hWnd, string lpString);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SetProp(IntPtr hWnd, string lpString, int hData);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int RemoveProp(IntPtr hWnd, string lpString);

        /// <summary>
        /// Returns zero when the send fails or times out (timeout in milliseconds). result receives
        /// the receiver's reply, which BroadcastListener sets to 1 for WM_COPYDATA.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessageTimeout(IntPtr hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam, SendMessageTimeoutFlags flags, int timeout, out IntPtr result);
    }
}

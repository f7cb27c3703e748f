/*
 * Declares the gdi32 and user32 imports for making and freeing a solid GDI brush and for replacing
 * a window-class value.
 */
namespace Ixtera.GARVEREN.Natives
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The gdi32/user32 calls <see cref="Controls.Primitives.WindowBase"/> makes to set the window class background.
    /// </summary>
    internal static class UnsafeNativeMethods
    {
        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateSolidBrush(int colorref);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// SetClassLong is the 32-bit export; 64-bit user32 exports SetClassLongPtr, so a caller
        /// picks one by pointer size.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetClassLong")]
        internal static extern uint SetClassLongPtr32(IntPtr hWnd, int nIndex, uint dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetClassLongPtr")]
        internal static extern IntPtr SetClassLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
    }
}

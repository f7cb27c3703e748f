using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Ixtera.GARVEREN.Natives;

namespace Ixtera.GARVEREN.Controls.Primitives
{
    /// <summary>
    /// A patched version of WPFs <see cref="Window"/> class that fixes a white border when initializing the window.
    /// The problem is that the window is initialized with a white or light background, which is then later reset to
    /// a background from a resource file. Since the whole app is initially loaded in dark mode, the window initially
    /// has a white border, which looks very unpleasant.
    /// </summary>
    /// <remarks>
    /// Sources:
    /// - https://stackoverflow.com/questions/8659784/wpf-window-with-white-border
    /// </remarks>
    public abstract class WindowBase : System.Windows.Window
    {
        private const int GCLP_HBRBACKGROUND = -10;

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            SetDefaultBackgroundColor();
        }

        private void SetDefaultBackgroundColor()
        {
            // only the way to set the background color is by win32, WPF can't do that.
            SolidColorBrush brush = this.Background as SolidColorBrush;
            if (brush == null)
            {
                return;
            }

            WindowInteropHelper wih = new WindowInteropHelper(this);
            IntPtr hWnd = wih.EnsureHandle();
            
            // SolidColorBrush pixel array has inverted BGR in comparison to WinForms drawing brush , so R B bits are reversed
            // and converted to Hex
            int colorref = brush.Color.R | brush.Color.G << 8 | brush.Color.B << 16;
            IntPtr res = SetClassLong(hWnd, GCLP_HBRBACKGROUND, UnsafeNativeMethods.CreateSolidBrush(colorref));

            if (res != IntPtr.Zero)
            {
                UnsafeNativeMethods.DeleteObject(res);
            }
        }

        private static IntPtr SetClassLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
        {
            if (IntPtr.Size > 4)
            {
                return UnsafeNativeMethods.SetClassLongPtr64(hWnd, nIndex, dwNewLong);
            }
            else
            {
                return new IntPtr(UnsafeNativeMethods.SetClassLongPtr32(hWnd, nIndex, (uint)dwNewLong.ToInt32()));
            }
        }
    }
}

/*
 * Marks a window busy for the life of a using block: the wait cursor shows and the window is
 * disabled until Dispose.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Ixtera.SAINT.Notification
{
    /// <summary>
    /// Shows the wait cursor and disables the window until disposed.
    /// </summary>
    internal sealed class BusyIndicator : IDisposable
    {
        private readonly Window window;

        public BusyIndicator(DispatcherObject window)
        {
            // Anything that is not a Window leaves the field null, and then both the constructor
            // and Dispose do nothing.
            this.window = window as Window;
            // Invoke runs on the window's thread and waits, so a background caller gets the busy
            // state before the constructor returns.
            this.window?.Dispatcher.Invoke(new Action(() =>
            {
                Mouse.OverrideCursor = Cursors.Wait;
                this.window.IsEnabled = false;
            }));
        }

        public void Dispose()
        {
            window?.Dispatcher.Invoke(new Action(() =>
            {
                Mouse.OverrideCursor = null;
                window.IsEnabled = true;
            }));
        }
    }
}

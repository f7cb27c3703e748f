/*
 * Takes a main window in Init, sends objects out, and passes incoming data to the Receive
 * callback.
 */
using System;
using System.Windows;

namespace Ixtera.GARVEREN.Interfaces
{
    /// <summary>
    /// Very basic interface for IPC
    /// </summary>
    public interface IWinProcessBroker
    {
        void Init(Window mainWindow);

        void Send(object data);

        Action<object> Receive { get; set; }
    }
}

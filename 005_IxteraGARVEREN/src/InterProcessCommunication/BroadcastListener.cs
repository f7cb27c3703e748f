/*
 * The receiving side of Broadcast: a hidden message-only window that marks itself with a window
 * property per registered channel (Broadcast sends only to windows carrying the property) and
 * raises MessageReceived for each WM_COPYDATA datagram of a registered channel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
    internal sealed class BroadcastListener : NativeWindow, IDisposable
    {
        private readonly HashSet<string> channels = new HashSet<string>();

        public BroadcastListener()
        {
            this.CreateHandle(new CreateParams());
        }

        public event EventHandler<BroadcastMessageEventArgs> MessageReceived;

        /// <summary>
        /// The window property that marks a listener of the channel.
        /// </summary>
        public static string GetChannelKey(string channel)
        {
            return "Ixtera.GARVEREN.IPC." + channel;
        }

        public void RegisterChannel(string channel)
        {
            if (this.channels.Add(channel))
            {
                Win32.SetProp(this.Handle, GetChannelKey(channel), 1);
            }
        }

        public void UnRegisterChannel(string channel)
        {
            if (this.channels.Remove(channel))
            {
                Win32.RemoveProp(this.Handle, GetChannelKey(channel));
            }
        }

        public void Dispose()
        {
            foreach (var channel in new List<string>(this.channels))
            {
                this.UnRegisterChannel(channel);
            }

            this.DestroyHandle();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Win32.WM_COPYDATA)
            {
                var dataGram = DataGram.FromPointer(m.LParam);
                if (this.channels.Contains(dataGram.Channel))
                {
                    this.MessageReceived?.Invoke(this, new BroadcastMessageEventArgs(dataGram));
                }

                m.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }
    }
}

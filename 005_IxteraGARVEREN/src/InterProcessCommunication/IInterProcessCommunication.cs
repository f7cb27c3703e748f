/*
 * Messages between processes of this machine over named channels.
 */
using System;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
    public interface IInterProcessCommunication
    {
        /// <summary>
        /// Called with the channel and the message for each message another process sends.
        /// </summary>
        Action<string, object> MessageReceived { get; set; }

        void RegisterChannel(string channel, bool onServer);

        void SendMessage(string channel, object message);

        void UnregisterChannel(string channel);
    }
}

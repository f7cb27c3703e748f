/*
 * Exchanges serialized objects between processes on named channels. Each outgoing message is the
 * sender's Guid followed by the Base64 BinaryFormatter form of the object, sent by window
 * broadcast. Incoming datagrams from the BroadcastListener are decoded, and any that carry this
 * instance's own Guid are dropped. Every other message reaches the MessageReceived callback
 * together with its channel. The channels list keeps registering and unregistering idempotent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ixtera.GARVEREN.Serialization;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
	[Export(typeof(IInterProcessCommunication))]
	public class InterProcessCommunication : IInterProcessCommunication
	{
		public InterProcessCommunication()
		{
			listener = new BroadcastListener();

			listener.MessageReceived += ListenerMessageReceived;
		}

		#region IInterProcessCommunication Members

		public Action<string, object> MessageReceived { get; set; }

		public void RegisterChannel(string channel, bool onServer)
		{
			if (channels.Contains(channel))
			{
				return;
			}

			channels.Add(channel);
			listener.RegisterChannel(channel);
		}

		public void SendMessage(string channel, object message)
		{
			var data = SerializeObject(message);

			// The Guid turns into its 36-character "D" form, for example
			// "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx", which ListenerMessageReceived then cuts off
			// again.
			Broadcast.SendToChannel(channel, id + data);
		}

		public void UnregisterChannel(string channel)
		{
			if (channels.Contains(channel))
			{
				channels.Remove(channel);
				listener.UnRegisterChannel(channel);
			}
		}

		#endregion

		private static object Deserialize(string data)
		{
			var bytes = Convert.FromBase64String(data);
			var binaryFormatter = new BinaryFormatter { Binder = new AssemblyFullNameSerializationBinder() };
			using (Stream stream = new MemoryStream(bytes))
			{
				stream.Seek(0, SeekOrigin.Begin);
				var message = binaryFormatter.Deserialize(stream);
				return message;
			}
		}

		private static string SerializeObject(object data)
		{
			if (data == null)
			{
				return "";
			}

			var binaryFormatter = new BinaryFormatter();
			using (Stream ms = new MemoryStream())
			{
				binaryFormatter.Serialize(ms, data);
				var reader = new BinaryReader(ms);
				int length = (int) ms.Length;
				ms.Position = 0;
				byte[] bytes = reader.ReadBytes(length);
				return Convert.ToBase64String(bytes);
			}
		}

		private void ListenerMessageReceived(object sender, BroadcastMessageEventArgs e)
		{
			// The first 36 characters are the sender's Guid; a match with our own id means this
			// process sent the message, so it is skipped.
			var messageSender = e.DataGram.Message.Substring(0, 36);
			if (messageSender == id.ToString()) return;
			var datagram = e.DataGram.Message.Substring(36);
			// An empty payload is what SerializeObject produces for null, so it is reported as
			// null without deserializing.
			if (datagram == "")
			{
				MessageReceived(e.DataGram.Channel, null);
				return;
			}
			var message = Deserialize(datagram);
			MessageReceived(e.DataGram.Channel, message);
		}

		private readonly BroadcastListener listener;
		private readonly List<string> channels = new List<string>();
		private readonly Guid id = Guid.NewGuid();
	}
}

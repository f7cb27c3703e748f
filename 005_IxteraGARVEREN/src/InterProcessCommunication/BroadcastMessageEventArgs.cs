/*
 * Carries a DataGram received from another process to MessageReceived handlers; only this assembly
 * can create one.
 */
using System;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
	public sealed class BroadcastMessageEventArgs : EventArgs
	{
		/// <summary>
		///     Constructor.
		/// </summary>
		internal BroadcastMessageEventArgs(DataGram dataGram)
		{
			DataGram = dataGram;
		}

		/// <summary>
		///     Associated DataGram.
		/// </summary>
		public DataGram DataGram { get; private set; }
	}
}

using System;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
	public static class Broadcast
	{
		public static void SendToChannel(string channel, string message)
		{
			var datagram = new DataGram(channel, message);
			var copyData = datagram.ToStruct();

			// build a windows filter handler that gets called for
			// each window that we iterate during the enumeration process
			var channelKey = BroadcastListener.GetChannelKey(channel);
			var filter = new WindowEnumFilter(channelKey);
			var winEnum = new WindowsEnum(filter.WindowFilterHandler);

			// enumerate all the windows below the desktop window
			foreach (IntPtr hWnd in winEnum.Enumerate(Win32.GetDesktopWindow()))
			{

				IntPtr result;
				Win32.SendMessageTimeout(hWnd, Win32.WM_COPYDATA, (int) IntPtr.Zero,
				                         ref copyData, Win32.SendMessageTimeoutFlags.SMTO_ABORTIFHUNG, 1000, out result);
			}

			datagram.Dispose();
		}
	}
}

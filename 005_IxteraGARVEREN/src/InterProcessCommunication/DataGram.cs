/*
 * Carries a channel and a message across processes as one UTF-8 "channel:message" string. ToStruct
 * encodes the pair into unmanaged memory for a WM_COPYDATA send, and the caller frees that memory
 * with Dispose once sending is over. FromPointer reads a received COPYDATASTRUCT back into Channel
 * and Message. Because DataGram is a struct, Dispose only frees memory recorded in the same
 * variable that ToStruct was called on.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
	public struct DataGram
	{
		/// <summary>
		///     Converts channel & message to <see cref="Win32.COPYDATASTRUCT" />
		/// </summary>
		public DataGram(string channel, string message)
		{
			dataStruct = new Win32.COPYDATASTRUCT();

			Channel = channel;
			Message = message;
		}

		/// <summary>
		///     Converts <see cref="Win32.COPYDATASTRUCT" /> to channel & message
		/// </summary>
		private DataGram(IntPtr lpParam)
		{
			dataStruct = (Win32.COPYDATASTRUCT) (Marshal.PtrToStructure(lpParam, typeof (Win32.COPYDATASTRUCT)));

			var buffer = new byte[dataStruct.cbData];
			Marshal.Copy(dataStruct.lpData, buffer, 0, dataStruct.cbData);

			var data = Encoding.UTF8.GetString(buffer);

			// The split stops at the first colon, so "chat:a:b" gives Channel "chat" and Message
			// "a:b"; text without a colon becomes the whole message with an empty channel.
			if (!String.IsNullOrEmpty(data) && data.Contains(":"))
			{
				string[] strs = data.Split(new[] {':'}, 2);

				Channel = strs[0];
				Message = strs[1];
			}
			else
			{
				Channel = string.Empty;
				Message = data;
			}
		}

		/// <summary>
		///     The dataGrams channel
		/// </summary>
		public string Channel { get; }

		/// <summary>
		///     The dataGrams message
		/// </summary>
		public string Message { get; }

		/// <summary>
		///     Cleanup the hGlobal memory
		/// </summary>
		public void Dispose()
		{
			if (dataStruct.lpData != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem(dataStruct.lpData);
				dataStruct.lpData = IntPtr.Zero;
				dataStruct.dwData = IntPtr.Zero;
				dataStruct.cbData = 0;
			}
		}

		internal static DataGram FromPointer(IntPtr lpParam)
		{
			return new DataGram(lpParam);
		}

		internal Win32.COPYDATASTRUCT ToStruct()
		{
			var data = string.Format("{0}:{1}", Channel, Message);
			var buffer = Encoding.UTF8.GetBytes(data);
			var size = buffer.Length;

			// The byte count is the UTF-8 length, not the character count; "ä:x" takes four bytes.
			IntPtr hGlobal = Marshal.AllocCoTaskMem(size);
			Marshal.Copy(buffer, 0, hGlobal, size);

			dataStruct.cbData = size;
			dataStruct.dwData = IntPtr.Zero;
			dataStruct.lpData = hGlobal;

			return dataStruct;
		}

		private Win32.COPYDATASTRUCT dataStruct;
	}
}

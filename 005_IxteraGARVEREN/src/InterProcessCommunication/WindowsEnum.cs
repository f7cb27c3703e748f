/*
 * Collects the child windows of a parent through EnumChildWindows, keeping those the optional
 * filter leaves included. Each Enumerate call replaces the list, so one instance should not
 * enumerate twice at the same time.
 */
using System;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
	internal sealed class WindowsEnum
	{
		public delegate void WindowFilterHandler(IntPtr hWnd, ref bool include);

		private readonly WindowFilterHandler filterHandler;
		private List<IntPtr> winEnumList;

		public WindowsEnum()
		{
		}

		public WindowsEnum(WindowFilterHandler filterHandler)
			: this()
		{
			this.filterHandler = filterHandler;
		}

		/// <summary>
		///     Enumerates child windows in parent.
		/// </summary>
		public List<IntPtr> Enumerate(IntPtr parent)
		{
			winEnumList = new List<IntPtr>();
			Win32.EnumChildWindows(parent, OnWindowEnum, IntPtr.Zero);
			return winEnumList;
		}

		private int OnWindowEnum(IntPtr hWnd, int lParam)
		{
			var include = true;

			// call our filter handler if one exists
			if (filterHandler != null) filterHandler(hWnd, ref include);

			if (include)
			{
				winEnumList.Add(hWnd);
			}

			// A nonzero return tells EnumChildWindows to continue with the next window.
			return 1;
		}
	}
}

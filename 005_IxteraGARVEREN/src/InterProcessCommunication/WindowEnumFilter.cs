/*
 * Excludes from the enumeration any window that lacks the named window property, for example the
 * channel key.
 */
using System;

namespace Ixtera.GARVEREN.InterProcessCommunication
{
	internal sealed class WindowEnumFilter
	{
		private readonly string property;

		public WindowEnumFilter(string property)
		{
			this.property = property;
		}

		public void WindowFilterHandler(IntPtr hWnd, ref bool include)
		{
			if (Win32.GetProp(hWnd, property) == 0)
			{
				include = false;
			}
		}
	}
}

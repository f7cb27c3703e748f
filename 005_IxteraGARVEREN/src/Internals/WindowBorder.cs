/*
 * Pairs a border position with its framework element; the element must not be null.
 */
using System;
using System.Windows;

namespace Ixtera.GARVEREN.Internals
{
	internal class WindowBorder
	{
		public WindowBorder(BorderPosition position, FrameworkElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			Position = position;
			Element = element;
		}

		public FrameworkElement Element { get; }
		public BorderPosition Position { get; }
	}
}

/*
 * Hides and shows a window by setting its opacity to fully transparent or fully opaque. The window
 * is not closed or hidden; only its opacity changes.
 */
using System.Windows;

namespace Ixtera.GARVEREN.Extensions.Wpf
{
	/// <summary>
	/// Provides extension methods for a window.
	/// </summary>
	public static class WindowExtensions
	{
		/// <summary>
		/// Conceals the window.
		/// </summary>
		public static void Conceal(this Window window)
		{
			window.Opacity = 0.0;
		}

		/// <summary>
		/// Reveals the window.
		/// </summary>
		public static void Reveal(this Window window)
		{
			window.Opacity = 1.0;
		}
	}
}

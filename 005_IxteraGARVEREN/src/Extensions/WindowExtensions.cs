/*
 * Opens a WPF window modally while overlay effects keep other windows disabled, using the user32
 * functions EnableWindow and IsWindowEnabled on native handles. ShowDialogOverlayAware first
 * records which windows are disabled. It then works out which windows must be re-enabled once the
 * dialog activates, and disables the recorded windows again after the dialog closes. Enable,
 * Disable and IsEnabled each take a window's handle through WindowInteropHelper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Interop;
using Ixtera.GARVEREN.Effects;

namespace Ixtera.GARVEREN.Extensions
{
	/// <summary>
	/// Provides several extension methods for <see cref="Window"/>.
	/// </summary>
	public static class WindowExtensions
	{
		/// <summary>
		/// Shows the window as a dialog window even if overlay effects are currently executed.
		/// </summary>
		/// <remarks>
		/// This method provides the same service as <see cref="Window.ShowDialog()"/> with the difference that it tolerates overlay effects.
		/// If any overlay effect effects are present <see cref="Window"/>, <see cref="OverlayControl"/> or the application itself,
		/// this window will be the only one accessible for interaction with the user.
		/// 
		/// Use only in conjunction with <see cref="OverlayedWindow"/>.
		/// </remarks>
		/// <param name="window">The current window instance to be extended.</param>
		/// <returns>A value of true or false indicating success or failure; null if the window wasn't opened as modal window.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "window", Justification = "False-positive of code analysis because of 'overwriting'"), SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "False-positive of code analysis because of InstanceHandling.")]
		public static bool? ShowDialogOverlayAware(this Window window)
		{
			// Windows that are natively disabled before the dialog opens. ShowDialog disables and
			// re-enables the other windows itself, so the finally block uses this list to return
			// these windows to their disabled state.
			var topMostWindows = Application.Current.Windows.OfType<Window>().Where(it => !it.IsEnabled()).ToList();

			var mustBeEnabled = new List<Window>();

			if (OverlayEffect.InternalInstance.IsAnyOverlayEffectActive())
			{
				// Already disabled windows plus those the overlay effect covers completely. Every
				// other application window goes into mustBeEnabled. With no active overlay the
				// list stays empty and the handler enables nothing.
				var overlays = topMostWindows.Union(OverlayEffect.InternalInstance.GetCompletelyOverlayedWindows()).ToList();
				mustBeEnabled = Application.Current.Windows.OfType<Window>().Except(overlays).ToList();
			}

			EventHandler activatedHandler = null;
			// Declared and assigned separately so the lambda can refer to itself and unsubscribe.
			// The enabling therefore runs only on the first activation, after the modal state has
			// begun.
			activatedHandler = (sender, args) =>
								{
									foreach (var mustEnable in mustBeEnabled)
									{
										mustEnable.Enable();
									}

									window.Activated -= activatedHandler;
								};

			window.Activated += activatedHandler;

			try
			{
				return window.ShowDialog();
			}
			finally
			{
				// Runs even if ShowDialog throws, putting the windows found at the start back into
				// the disabled state.
				foreach (var it in topMostWindows)
				{
					it.Disable();
				}
			}
		}

		private static void Disable(this Window window)
		{
			var windowInteropHelper = new WindowInteropHelper(window);
			// HandleRef keeps the window object reachable until the native call returns.
			EnableWindow(new HandleRef(window, windowInteropHelper.Handle), false);
		}

		private static void Enable(this Window window)
		{
			var windowInteropHelper = new WindowInteropHelper(window);
			EnableWindow(new HandleRef(window, windowInteropHelper.Handle), true);
		}

		private static bool IsEnabled(this Window window)
		{
			var windowInteropHelper = new WindowInteropHelper(window);
			return IsWindowEnabled(new HandleRef(window, windowInteropHelper.Handle));
		}

		[SecurityCritical]
		[SuppressUnmanagedCodeSecurity]
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool EnableWindow(
			HandleRef hWnd,
			[In, MarshalAs(UnmanagedType.Bool)] bool enable);

		[SecurityCritical]
		[SuppressUnmanagedCodeSecurity]
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool IsWindowEnabled(
			HandleRef hWnd);
	}
}

/*
 * Saves and restores a window's state and bounds as a dictionary keyed by the constants below.
 * Store records the state, size and position. Restore reads them back, falling back to the
 * window's current values for missing or unreadable entries. RestoreIntern then fits the rectangle
 * onto a screen before RestoreWindowSettings applies it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Ixtera.GARVEREN.Behaviors;
using Rectangle = System.Windows.Rect;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
	public class WindowSettingBehavior : SettingBehavior<Window>
	{
		private const string WINDOW_TOP = "WindowTop";
		private const string WINDOW_LEFT = "WindowLeft";
		private const string WINDOW_HEIGHT = "WindowHeight";
		private const string WINDOW_WIDTH = "WindowWidth";
		/// <summary>
		/// Despite the name, this key holds a WindowState value, not a flag.
		/// </summary>
		private const string WINDOW_MAXIMIZED = "WindowMaximized";

		private string settingKey = string.Empty;

		public override void Restore(object value)
		{
			var restoredValues = value as Dictionary<string, object>;
			var window = AssociatedObject;
			var value2 = 0.0;
			var bounds = new Rectangle();

			if (restoredValues != null && window != null)
			{
				var keyWindowMaximized = restoredValues.ContainsKey(WINDOW_MAXIMIZED);
				if (keyWindowMaximized)
				{
					// A stored value that is not a WindowState makes the cast throw; the state is
					// then left as it is.
					try
					{
						window.WindowState = (WindowState)restoredValues[WINDOW_MAXIMIZED];
					}
					catch (Exception)
					{
						// ignored
					}
				}

				var keyWindowWidth = restoredValues.ContainsKey(WINDOW_WIDTH);
				// Values go through ToString and double.TryParse, so both numbers and numeric
				// strings are read. A width or height that fails to parse stays zero and is
				// replaced with the actual size in RestoreIntern.
				if (keyWindowWidth && double.TryParse(restoredValues[WINDOW_WIDTH].ToString(), out value2))
				{
					bounds.Width = value2;
				}

				var keyWindowHeight = restoredValues.ContainsKey(WINDOW_HEIGHT);
				if (keyWindowHeight && double.TryParse(restoredValues[WINDOW_HEIGHT].ToString(), out value2))
				{
					bounds.Height = value2;
				}

				// The position defaults to where the window already is when no stored value
				// parses.
				bounds.X = window.Left;
				var keyXpos = restoredValues.ContainsKey(WINDOW_LEFT);
				if (keyXpos && double.TryParse(restoredValues[WINDOW_LEFT].ToString(), out value2))
				{
					bounds.X = value2;
				}

				bounds.Y = window.Top;
				var keyYpos = restoredValues.ContainsKey(WINDOW_TOP);
				if (keyYpos && double.TryParse(restoredValues[WINDOW_TOP].ToString(), out value2))
				{
					bounds.Y = value2;
				}

				RestoreIntern(window, bounds);
			}
		}

		public override object Store()
		{
			var configuration = new Dictionary<string, object>();
			var window = AssociatedObject;
			if (window != null)
			{
				var minimized = window.WindowState == WindowState.Minimized;
				// A minimized window is saved with its RestoreBounds and as Normal, so restoring
				// never brings it back minimized.
				var bounds = minimized ? window.RestoreBounds : new Rectangle(window.Left, window.Top, window.ActualWidth, window.ActualHeight);
				configuration.Add(WINDOW_MAXIMIZED, minimized ? WindowState.Normal : window.WindowState);
				configuration.Add(WINDOW_WIDTH, bounds.Width);
				configuration.Add(WINDOW_HEIGHT, bounds.Height);
				configuration.Add(WINDOW_LEFT, bounds.X);
				configuration.Add(WINDOW_TOP, bounds.Y);
			}

			return configuration;
		}

		private void RestoreIntern(Window window, Rectangle restoredValues)
		{
			if (restoredValues.Width <= 0)
			{
				restoredValues.Width = window.ActualWidth;
			}

			if (restoredValues.Height <= 0)
			{
				restoredValues.Height = window.ActualHeight;
			}

			Screen targetScreen = null;
			// The first screen whose bounds contain the top-left corner, edges included, is
			// chosen; if none does, the primary screen is used.
			foreach (var screen in Screen.AllScreens)
			{
				if ((screen.Bounds.X <= restoredValues.X && restoredValues.X <= (screen.Bounds.X + screen.Bounds.Width)) &&
					(screen.Bounds.Y <= restoredValues.Y && restoredValues.Y <= (screen.Bounds.Y + screen.Bounds.Height)))
				{
					targetScreen = screen;
					break;
				}
			}

			if (targetScreen == null)
			{
				targetScreen = Screen.AllScreens.First(screen => screen.Primary);

				if (targetScreen == null)
				{
					return;
				}
			}

			if (restoredValues.Width > targetScreen.Bounds.Width)
			{
				restoredValues.Width = targetScreen.Bounds.Width;
			}

			if (restoredValues.Height > targetScreen.Bounds.Height)
			{
				restoredValues.Height = targetScreen.Bounds.Height;
			}

			// The position is moved only when the window would lie fully off one side. On a screen
			// at 0,0 sized 1920 by 1080, an X of -300 with width 800 is kept because the right
			// edge is at 500. An X of -900 gives a right edge of -100, so X moves to 10. A corner
			// past the right or bottom edge is also moved to 10 inside.
			if (restoredValues.X < targetScreen.Bounds.X)
			{
				if (restoredValues.X + restoredValues.Width < 0)
				{
					restoredValues.X = targetScreen.Bounds.X + 10;
				}
			}
			else if (restoredValues.X > (targetScreen.Bounds.X + targetScreen.Bounds.Width))
			{
				restoredValues.X = targetScreen.Bounds.X + 10;
			}

			if (restoredValues.Y < targetScreen.Bounds.Y)
			{
				if (restoredValues.Y + restoredValues.Height < 0)
				{
					restoredValues.Y = targetScreen.Bounds.Y + 10;
				}
			}
			else if (restoredValues.Y > (targetScreen.Bounds.Y + targetScreen.Bounds.Height))
			{
				restoredValues.Y = targetScreen.Bounds.Y + 10;
			}

			RestoreWindowSettings(window, restoredValues);
		}

		private void RestoreWindowSettings(Window window, Rectangle restoredValues)
		{
			window.Top = restoredValues.Y;
			window.Left = restoredValues.X;
			window.Width = restoredValues.Width;
			window.Height = restoredValues.Height;
		}
	}
}

/*
 * Exposes fixed animation key times that all collapse to zero when skin animations are turned off,
 * so animations built from them jump straight to their end values.
 */
using System;
using System.Windows.Media.Animation;
using Ixtera.GARVEREN.Skins;

namespace Ixtera.GARVEREN.Controls.Animations
{
	public class KeyTimes
	{
		public static KeyTime KeyTime100
		{
			get
			{
				return GetKeyTime(100);
			}
		}

		public static KeyTime KeyTime200
		{
			get
			{
				return GetKeyTime(200);
			}
		}

		public static KeyTime KeyTime300
		{
			get
			{
				return GetKeyTime(300);
			}
		}

		public static KeyTime KeyTime400
		{
			get
			{
				return GetKeyTime(400);
			}
		}

		public static KeyTime KeyTime600
		{
			get
			{
				return GetKeyTime(600);
			}
		}

		public static KeyTime KeyTimeZero
		{
			get
			{
				return GetKeyTime(0);
			}
		}

		/// <summary>
		/// The setting is read on each property access, so toggling it affects key times fetched
		/// afterwards.
		/// </summary>
		private static KeyTime GetKeyTime(double milliseconds)
		{
			if (!SkinSettings.AreAnimationsEnabled)
			{
				milliseconds = 0;
			}

			return KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(milliseconds));
		}
	}
}

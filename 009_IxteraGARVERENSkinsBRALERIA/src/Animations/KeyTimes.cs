/*
 * Hands out WPF key times at fixed millisecond offsets (0, 100, 200, 300, 400 and 600) that
 * collapse to zero when SkinSettings.AreAnimationsEnabled is false, so keyframes jump straight to
 * their end values.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Animations
{
    using System;
    using System.Windows.Media.Animation;

    public class KeyTimes
    {
        public static KeyTime KeyTimeZero
        {
            get
            {
                return GetKeyTime(0);
            }
        }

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
        
        /// <summary>
        /// Every property calls this afresh, so the setting is read on each access rather than
        /// cached; for example KeyTime300 gives 300 ms with animations on and 0 ms with them off.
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

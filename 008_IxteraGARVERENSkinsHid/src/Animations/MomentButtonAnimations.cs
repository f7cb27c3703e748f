/*
 * Supplies six opacity storyboards for a button's visual states, each built lazily on first
 * property access and then cached in a static field, so every caller shares the same Storyboard
 * instance. All of them go through CreateStoryboard, which animates the Opacity of a named element
 * to 0 or 1 over a fixed time. Focus and mouse-over fade Icon_hov, while checked and unchecked
 * fade Icon_sec faster.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Ixtera.GARVEREN.Skins.Hid.Extensions;

namespace Ixtera.GARVEREN.Skins.Hid.Animations
{
    public static class MomentButtonAnimations
    {
        public static Storyboard FromFocused { get { return CreateFromFocusedStoryboard(); } }

        public static Storyboard FromMouseOver { get { return CreateFromMouseOverStoryboard(); } }

        public static Storyboard ToChecked { get { return CreateToCheckedStoryboard(); } }

        public static Storyboard ToFocused { get { return CreateToFocusedStoryboard(); } }

        public static Storyboard ToMouseOver { get { return CreateToMouseOverStoryboard(); } }

        public static Storyboard ToUnchecked { get { return CreateToUncheckedStoryboard(); } }

        /// <summary>
        /// These caches are filled on first access and never cleared. Whether animations are
        /// enabled is read only at that moment, so a later SkinSettings change does not alter a
        /// storyboard that is already built.
        /// </summary>
        private static Storyboard fromFocused;
        private static Storyboard fromMouseOver;
        private static Storyboard toChecked;
        private static Storyboard toFocused;
        private static Storyboard toMouseOver;
        private static Storyboard toUnchecked;

        private static Storyboard CreateFromFocusedStoryboard()
        {
            if (fromFocused == null)
            {
                fromFocused = CreateStoryboard(700, 0.0, "Icon_hov");
            }

            return fromFocused;
        }

        private static Storyboard CreateFromMouseOverStoryboard()
        {
            if (fromMouseOver == null)
            {
                fromMouseOver = CreateStoryboard(200, 0.0, "Icon_hov");
            }

            return fromMouseOver;
        }

		private static Storyboard CreateStoryboard(double time, double value, string targetName)
        {
            // There is a single key frame: at time kt the opacity reaches value, for example 1.0
            // after 200 ms for mouse-over. With animations disabled, kt becomes 0 and the state
            // switches at once.
            KeyTime kt = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(time));

            if (!SkinSettings.AreAnimationsEnabled)
            {
                kt = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0));
            }

            Storyboard sb = new Storyboard();
            DoubleAnimationUsingKeyFrames dataOpacity = new DoubleAnimationUsingKeyFrames();
            dataOpacity.KeyFrames.Add(new System.Windows.Media.Animation.EasingDoubleKeyFrame(value, kt));
            sb.SetPropertiesAndAttachTimeline(dataOpacity, targetName, "(UIElement.Opacity)");

            return sb;
        }

		private static Storyboard CreateToCheckedStoryboard()
        {
            if (toChecked == null)
            {
                toChecked = CreateStoryboard(100, 1.0, "Icon_sec");
            }

            return toChecked;
        }

        private static Storyboard CreateToFocusedStoryboard()
        {
            if (toFocused == null)
            {
                toFocused = CreateStoryboard(700, 1.0, "Icon_hov");
                // Focus pulses rather than fades. The opacity rises to 1 over 700 ms, falls back,
                // and repeats until the storyboard is stopped.
                toFocused.AutoReverse = true;
                toFocused.RepeatBehavior = RepeatBehavior.Forever;
            }

            return toFocused;
        }

        private static Storyboard CreateToMouseOverStoryboard()
        {
            if (toMouseOver == null)
            {
				toMouseOver = CreateStoryboard(200, 1.0, "Icon_hov");
            }

            return toMouseOver;
        }

		private static Storyboard CreateToUncheckedStoryboard()
        {
            if (toUnchecked == null)
            {
                toUnchecked = CreateStoryboard(100, 0.0, "Icon_sec");
            }

            return toUnchecked;
        }
    }
}

/*
 * Builds one-keyframe opacity storyboards for a button's icon parts and caches each one the first
 * time it is asked for. Each public property calls a Create method that returns the cached
 * storyboard or builds it through CreateStoryboard, so every caller shares the same Storyboard
 * instance. Mouse-over storyboards fade Icon_hov in or out over 200 ms; the check storyboards fade
 * Icon_sec over 100 ms.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Animations
{
    using System;
    using System.Windows.Media.Animation;
    using Ixtera.GARVEREN.Skins.Hid.Extensions;

    /// <summary>
    ///     Provides easy access to the different Animations the MomentButton can have and creates them on demand.
    /// </summary>
    public class MomentButtonAnimations
    {
        /// <summary>
        /// These cache fields start null, are filled on first access and are never reset, so the
        /// animations setting seen at that moment stays in force for that storyboard from then on.
        /// </summary>
        private static Storyboard fromMouseOver;
        private static Storyboard toChecked;
        private static Storyboard toMouseOver;
        private static Storyboard toUnchecked;

        public static Storyboard FromMouseOver
        {
            get
            {
                return CreateFromMouseOverStoryboard();
            }
        }

        public static Storyboard ToChecked
        {
            get
            {
                return CreateToCheckedStoryboard();
            }
        }

        public static Storyboard ToMouseOver
        {
            get
            {
                return CreateToMouseOverStoryboard();
            }
        }

        public static Storyboard ToUnchecked
        {
            get
            {
                return CreateToUncheckedStoryboard();
            }
        }

        private static Storyboard CreateFromMouseOverStoryboard()
        {
            if (fromMouseOver == null)
            {
                fromMouseOver = CreateStoryboard(200, 0, "Icon_hov");
            }

            return fromMouseOver;
        }

        /// <summary>
        /// Makes a storyboard with one easing keyframe that takes Opacity to value at time
        /// milliseconds, or instantly when animations are disabled; e.g. (200, 0, "Icon_hov") fades
        /// Icon_hov to fully transparent over 200 ms. The animation is handed to
        /// SetPropertiesAndAttachTimeline with the target name and the (UIElement.Opacity) path.
        /// </summary>
        private static Storyboard CreateStoryboard(double time, double value, string targetName)
        {
            var duration = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(time));

            if (!SkinSettings.AreAnimationsEnabled)
            {
                duration = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0));
            }

            var storyBoard = new Storyboard();

            var opacityAnimation = new DoubleAnimationUsingKeyFrames();
            opacityAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(value, duration));

            storyBoard.SetPropertiesAndAttachTimeline(opacityAnimation, targetName, "(UIElement.Opacity)");

            return storyBoard;
        }

        private static Storyboard CreateToCheckedStoryboard()
        {
            if (toChecked == null)
            {
                toChecked = CreateStoryboard(100, 1, "Icon_sec");
            }

            return toChecked;
        }

        private static Storyboard CreateToMouseOverStoryboard()
        {
            if (toMouseOver == null)
            {
                toMouseOver = CreateStoryboard(200, 1d, "Icon_hov");
            }

            return toMouseOver;
        }

        private static Storyboard CreateToUncheckedStoryboard()
        {
            if (toUnchecked == null)
            {
                toUnchecked = CreateStoryboard(100, 0, "Icon_sec");
            }

            return toUnchecked;
        }
    }
}

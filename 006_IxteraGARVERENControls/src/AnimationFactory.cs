/*
 * Builds a storyboard that slides a target horizontally by animating the X of the
 * TranslateTransform in its RenderTransform. The slide goes between two offsets over a given time
 * with exponential ease-in-out. The target needs a TranslateTransform as its RenderTransform for
 * the property path to resolve.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    internal class AnimationFactory
    {
        internal static AnimationFactory Instance
        {
            // Each access creates a new factory, so no state is shared between callers.
            get { return new AnimationFactory(); }
        }

        internal Storyboard GetAnimation(DependencyObject target, double to, double from, int animationTime)
        {

            var storyboard = new Storyboard();         

            Storyboard.SetTargetProperty(storyboard,
                new PropertyPath("(TextBlock.RenderTransform).(TranslateTransform.X)"));

            Storyboard.SetTarget(storyboard, target);

            var animation = new DoubleAnimationUsingKeyFrames();

            // Start position
            var translatePoint1 = new EasingDoubleKeyFrame(from);
            translatePoint1.EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseInOut };
            // Placing the start frame at zero makes the target jump to "from" as soon as the
            // storyboard begins.
            translatePoint1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0));  

            // Target position
            var translatePoint2 = new EasingDoubleKeyFrame(to);
            translatePoint2.EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseInOut };
            // For example, with from 0, to 200 and animationTime 300, X moves from 0 to 200 over
            // 300 ms.
            translatePoint2.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(animationTime));

            animation.KeyFrames.Add(translatePoint1);
            animation.KeyFrames.Add(translatePoint2);

            storyboard.Children.Add(animation);

            return storyboard;
        }
    }
}

/*
 * Builds the two storyboards that slide an element vertically through its RenderTransform, which
 * must be a TranslateTransform for the property path to resolve. The ease-in storyboard moves the
 * element down by its own height and disables it at once. The ease-out storyboard brings the
 * offset back to zero and re-enables the element only once the slide ends. Both storyboards last
 * 400 ms, or no time when skin animations are off, and carry no target name, so Begin needs the
 * element.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace Ixtera.GARVEREN.Controls.Animations
{
	internal static class EaseInOutAnimation
	{
		internal static Storyboard CreateEaseInAnimation<T>(T source)
			where T : FrameworkElement
		{
			var animationDuration = KeyTimes.KeyTime400;
			var doubleAnimation = new DoubleAnimationUsingKeyFrames();
			var easingDoubleKeyFrame = new EasingDoubleKeyFrame();
			easingDoubleKeyFrame.KeyTime = animationDuration;
			easingDoubleKeyFrame.EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseIn };

			// The end offset comes from the source's ActualHeight through a binding instead of a
			// fixed number.
			var binding = new Binding("ActualHeight") { Source = source, Mode = BindingMode.OneWay };
			BindingOperations.SetBinding(easingDoubleKeyFrame, DoubleKeyFrame.ValueProperty, binding);

			doubleAnimation.KeyFrames.Add(easingDoubleKeyFrame);
			Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));

			var booleanAnimation = new BooleanAnimationUsingKeyFrames();
			booleanAnimation.BeginTime = new System.TimeSpan(0, 0, 0);
			booleanAnimation.KeyFrames.Add(new DiscreteBooleanKeyFrame(false, new System.TimeSpan(0, 0, 0)));
			Storyboard.SetTargetProperty(booleanAnimation, new PropertyPath("IsEnabled"));

			var storyboard = new Storyboard();
			storyboard.Children.Add(doubleAnimation);
			storyboard.Children.Add(booleanAnimation);
			return storyboard;
		}

		internal static Storyboard CreateEaseOutAnimation()
		{
			var animationDuration = KeyTimes.KeyTime400;
			var doubleAnimation = new DoubleAnimationUsingKeyFrames();
			// No Value is set, so the key frame ends at the default of zero, the resting position.
			doubleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = animationDuration, EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseOut } });
			Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));

			var booleanAnimation = new BooleanAnimationUsingKeyFrames();
			// Starting the enable key frame at the slide's duration keeps the element disabled
			// until it has arrived.
			booleanAnimation.BeginTime = animationDuration.TimeSpan;
			booleanAnimation.KeyFrames.Add(new DiscreteBooleanKeyFrame(true, new System.TimeSpan(0, 0, 0)));
			Storyboard.SetTargetProperty(booleanAnimation, new PropertyPath("IsEnabled"));

			var storyboard = new Storyboard();
			storyboard.Children.Add(doubleAnimation);
			storyboard.Children.Add(booleanAnimation);
			return storyboard;
		}
	}
}

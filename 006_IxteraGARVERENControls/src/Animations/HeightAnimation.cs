/*
 * Builds the hover storyboards for a menu item. Entering grows the element named Grid_Content to a
 * given height and fades the element named MouseOver to full opacity; leaving shrinks both back to
 * zero. Each storyboard runs in 100 ms when skin animations are on and jumps at once otherwise.
 * The names are resolved from the element passed to Begin.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Ixtera.GARVEREN.Skins;

namespace Ixtera.GARVEREN.Controls.Animations
{
	internal static class HeightAnimation
	{
		/// <summary>
		/// The target height is fixed when the storyboard is built, so a caller whose content
		/// changes size must build a new one, as ApplicationMenuItemAnimationBehavior does on
		/// SizeChanged.
		/// </summary>
		internal static Storyboard CreateMouseEnterStoryboard(double animationHeight)
		{
			var mouseEnterKeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0));
			if (SkinSettings.AreAnimationsEnabled)
			{
				mouseEnterKeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(100));
			}

			var mouseEnterDoubleAnimation = new DoubleAnimationUsingKeyFrames();
			mouseEnterDoubleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(animationHeight, mouseEnterKeyTime));

			var mouseEnterOpacityAnimation = new DoubleAnimationUsingKeyFrames();
			mouseEnterOpacityAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(1, mouseEnterKeyTime));

			Storyboard.SetTargetProperty(mouseEnterDoubleAnimation, new PropertyPath("Height"));
			Storyboard.SetTargetName(mouseEnterDoubleAnimation, "Grid_Content");

			Storyboard.SetTargetProperty(mouseEnterOpacityAnimation, new PropertyPath("Opacity"));
			Storyboard.SetTargetName(mouseEnterOpacityAnimation, "MouseOver");

			var gridEnterStoryboard = new Storyboard();
			gridEnterStoryboard.Children.Add(mouseEnterDoubleAnimation);
			gridEnterStoryboard.Children.Add(mouseEnterOpacityAnimation);
			return gridEnterStoryboard;
		}

		internal static Storyboard CreateMouseLeaveStoryboard()
		{
			// Uses the same on/off switch as KeyTimes.GetKeyTime, written out here with a 100 ms
			// step.
			var mouseLeaveKeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0));
			if (SkinSettings.AreAnimationsEnabled)
			{
				mouseLeaveKeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(100));
			}

			var mouseLeaveDoubleAnimation = new DoubleAnimationUsingKeyFrames();
			mouseLeaveDoubleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, mouseLeaveKeyTime));

			var mouseLeaveOpacityAnimation = new DoubleAnimationUsingKeyFrames();
			mouseLeaveOpacityAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, mouseLeaveKeyTime));

			Storyboard.SetTargetProperty(mouseLeaveDoubleAnimation, new PropertyPath("Height"));
			Storyboard.SetTargetName(mouseLeaveDoubleAnimation, "Grid_Content");

			Storyboard.SetTargetProperty(mouseLeaveOpacityAnimation, new PropertyPath("Opacity"));
			Storyboard.SetTargetName(mouseLeaveOpacityAnimation, "MouseOver");

			var gridLeaveStoryboard = new Storyboard();
			gridLeaveStoryboard.Children.Add(mouseLeaveDoubleAnimation);
			gridLeaveStoryboard.Children.Add(mouseLeaveOpacityAnimation);
			return gridLeaveStoryboard;
		}
	}
}

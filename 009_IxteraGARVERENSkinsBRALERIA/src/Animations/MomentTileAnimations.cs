/*
 * Builds fresh two-part storyboards for a tile's hover state: on enter, Grid_Content grows to a
 * given height while MouseOver fades in; on leave, both go back to zero. Each call makes new
 * animations, so no instance is shared between tiles, and the animations setting is read at call
 * time.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Animations
{
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;

    /// <summary>
    ///     Provides easy access to the different Animations the MomentTileButton can have and creates them on demand.
    /// </summary>
    public class MomentTileAnimations
    {
        /// <summary>
        /// animationHeight is the final Height of Grid_Content, and the caller passes a measured
        /// height. Both keyframes end at 100 ms, or at 0 ms when animations are off, so height and
        /// opacity finish together.
        /// </summary>
        public Storyboard CreateMouseEnterStoryboard(double animationHeight)
        {
            var valueEndTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0));

            if (SkinSettings.AreAnimationsEnabled)
            {
                valueEndTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(100));
            }

            var heightAnimation = new DoubleAnimationUsingKeyFrames();
            heightAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(animationHeight, valueEndTime));

            var opacityAnimation = new DoubleAnimationUsingKeyFrames();
            opacityAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(1, valueEndTime));

            // Targets are set only by name, so elements named Grid_Content and MouseOver must
            // exist in the name scope of the element the storyboard runs on.
            Storyboard.SetTargetProperty(heightAnimation, new PropertyPath("Height"));
            Storyboard.SetTargetName(heightAnimation, "Grid_Content");

            Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("Opacity"));
            Storyboard.SetTargetName(opacityAnimation, "MouseOver");
            
            var storyBoard = new Storyboard
                { Children =
                              { heightAnimation,
                                opacityAnimation } };

            return storyBoard;
        }

        /// <summary>
        /// Mirrors the enter storyboard with both end values at zero: Grid_Content collapses to
        /// height 0 and MouseOver becomes fully transparent.
        /// </summary>
        public Storyboard CreateMouseLeaveStoryboard()
        {
            var valueEndTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0));

            if (SkinSettings.AreAnimationsEnabled)
            {
                valueEndTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(100));
            }

            var heightAnimation = new DoubleAnimationUsingKeyFrames();
            heightAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, valueEndTime));

            var opacityAnimation = new DoubleAnimationUsingKeyFrames();
            opacityAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, valueEndTime));

            Storyboard.SetTargetProperty(heightAnimation, new PropertyPath("Height"));
            Storyboard.SetTargetName(heightAnimation, "Grid_Content");

            Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("Opacity"));
            Storyboard.SetTargetName(opacityAnimation, "MouseOver");

            var storyBoard = new Storyboard
            {
                Children =
                              { heightAnimation, 
                                opacityAnimation } 
            };

            return storyBoard;
        }
    }
}

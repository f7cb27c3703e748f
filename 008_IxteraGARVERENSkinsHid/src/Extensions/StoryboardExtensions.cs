using System.Windows;
using System.Windows.Media.Animation;

namespace Ixtera.GARVEREN.Skins.Hid.Extensions
{
    public static class StoryboardExtensions
    {
        /// <summary>
        /// Points the timeline at the property of the named element and adds it to the storyboard.
        /// </summary>
        public static void SetPropertiesAndAttachTimeline(this Storyboard storyboard, Timeline timeline, string targetName, string propertyPath)
        {
            Storyboard.SetTargetName(timeline, targetName);
            Storyboard.SetTargetProperty(timeline, new PropertyPath(propertyPath));
            storyboard.Children.Add(timeline);
        }
    }
}

/*
 * Attaches hover animations to a tile element once it has loaded. On Loaded it looks up the
 * Grid_InfoText element, reads its ActualHeight, and adds MouseEnter and MouseLeave event triggers
 * that run the storyboards from MomentTileAnimations; the handler then detaches itself.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Behaviors
{
    using System.Windows;
    using System.Windows.Interactivity;
    using System.Windows.Media.Animation;

    using Animations;

    public class MomentTileMouseOverBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.Loaded += this.AssociatedObject_Loaded;
        }

        /// <summary>
        /// Runs after layout, when ActualHeight holds a measured size; the height is captured once,
        /// so later size changes of Grid_InfoText do not change the enter animation.
        /// </summary>
        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            var momentTileAnimations = new MomentTileAnimations();

            var gridIcon = LogicalTreeHelper.FindLogicalNode(this.AssociatedObject, "Grid_InfoText") as FrameworkElement;

            if (gridIcon != null)
            {
                this.AssociatedObject.Triggers.Add(this.CreateEnterEventTrigger(momentTileAnimations.CreateMouseEnterStoryboard(gridIcon.ActualHeight)));
                this.AssociatedObject.Triggers.Add(this.CreateExitTrigger(momentTileAnimations.CreateMouseLeaveStoryboard()));
            }

            // Unsubscribing means the triggers are added at most once, even if the element is
            // unloaded and loaded again, and a missing Grid_InfoText is not looked up again.
            this.AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
        }

        private EventTrigger CreateEnterEventTrigger(Storyboard mouseEnterStoryboard)
        {
            var animationAction = new BeginStoryboard();
            animationAction.Storyboard = mouseEnterStoryboard;
            
            var trigger2 = new EventTrigger() { RoutedEvent = FrameworkElement.MouseEnterEvent };
            trigger2.Actions.Add(animationAction);

            return trigger2;
        }

        private EventTrigger CreateExitTrigger(Storyboard mouseLeaveStoryboard)
        {
            var animationAction = new BeginStoryboard();
            animationAction.Storyboard = mouseLeaveStoryboard;
            
            var trigger2 = new EventTrigger() { RoutedEvent = FrameworkElement.MouseLeaveEvent };
            trigger2.Actions.Add(animationAction);

            return trigger2;
        }
    }
}

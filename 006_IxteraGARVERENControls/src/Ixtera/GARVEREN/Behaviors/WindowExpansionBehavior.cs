/*
 * Marked obsolete as an error, so code referencing it will not compile, and attaching it at run
 * time throws.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Behaviors
{
    [Obsolete("Use WindowResizeBehavior!", true)]
    public class WindowExpansionBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            throw new InvalidOperationException("This class is obsolete. Use WindowResizeBehavior instead!");
        }
    }
}

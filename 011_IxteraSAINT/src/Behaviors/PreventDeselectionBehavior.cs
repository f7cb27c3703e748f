using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.SAINT.Behaviors
{
	public class PreventDeselectionBehavior : Behavior<ListBox>
	{
		protected override void OnAttached()
		{
			base.OnAttached();

			this.AssociatedObject.PreviewMouseDown += OnMouseDown;
		}

		protected override void OnDetaching()
		{
			this.AssociatedObject.PreviewMouseDown -= OnMouseDown;
			base.OnDetaching();
		}

		void OnMouseDown(Object sender, MouseButtonEventArgs e)
		{
			// Only do our thing if the control key is held down
			if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
			{
				// Determine where the mouse was pressed, see if it's a list item
				FrameworkElement fel = e.OriginalSource as FrameworkElement;

				if (fel != null)
				{
					ListBoxItem container = fel.FindAncestor<ListBoxItem>();

					// If the item that was already selected, mark the message handled
					// so it won't get de-selected
					e.Handled = (container?.IsSelected ?? false);
				}
			}
		}
	}
}

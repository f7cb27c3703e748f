/*
 * Reveals a menu item's info text on hover or keyboard focus. After the item loads, the behavior
 * looks up the logical child Grid_InfoText. Only if that child exists does it build the show and
 * hide storyboards from HeightAnimation, hook mouse events on the item and hook focus events on
 * the nearest Button above it. The show storyboard is rebuilt whenever the info grid resizes, so
 * it targets the grid's latest height.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Ixtera.GARVEREN.Controls.Animations;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
	public class ApplicationMenuItemAnimationBehavior : Behavior<FrameworkElement>
	{
		private FrameworkElement animationGrid;
		private Button button;
		private int focusCount;
		private Storyboard hideInfoText;
		private Storyboard showInfoText;

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.Loaded += OnAssociatedObjectLoaded;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
			if (animationGrid != null)
			{
				animationGrid.SizeChanged -= OnAnimationGridSizeChanged;
			}

			AssociatedObject.MouseEnter -= ShowInfoText;
			AssociatedObject.MouseLeave -= HideInfoText;
			if (button != null)
			{
				button.GotKeyboardFocus -= ShowInfoText;
				button.LostKeyboardFocus -= HideInfoText;
			}
		}

		/// <summary>
		/// Walks up the visual tree starting at the element's parent, returning the first ancestor
		/// of type T or null at the root.
		/// </summary>
		private T FindParent<T>(FrameworkElement frameworkElement) where T : FrameworkElement
		{
			var found = false;
			DependencyObject parent = frameworkElement;
			while (!found)
			{
				parent = VisualTreeHelper.GetParent(parent);
				if (parent is T)
				{
					found = true;
				}
				else if (parent == null)
				{
					return null;
				}
			}

			return parent as T;
		}

		/// <summary>
		/// Mouse and focus share one counter. For example, the mouse enters (1), the button gets
		/// focus (2) and the mouse leaves (1), which keeps the text shown; only losing focus (0)
		/// hides it.
		/// </summary>
		private void HideInfoText(object sender, EventArgs e)
		{
			focusCount -= 1;
			if (focusCount == 0)
			{
				hideInfoText.Begin(AssociatedObject);
			}
		}

		private void OnAnimationGridSizeChanged(object sender, SizeChangedEventArgs e)
		{
			showInfoText = HeightAnimation.CreateMouseEnterStoryboard(animationGrid.ActualHeight);
		}

		private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
		{
			animationGrid = LogicalTreeHelper.FindLogicalNode(AssociatedObject, "Grid_InfoText") as FrameworkElement;
			if (animationGrid != null)
			{
				animationGrid.SizeChanged += OnAnimationGridSizeChanged;
				showInfoText = HeightAnimation.CreateMouseEnterStoryboard(animationGrid.ActualHeight);
				hideInfoText = HeightAnimation.CreateMouseLeaveStoryboard();

				AssociatedObject.MouseEnter += ShowInfoText;
				AssociatedObject.MouseLeave += HideInfoText;

				button = FindParent<Button>(AssociatedObject);
				if (button != null)
				{
					button.GotKeyboardFocus += ShowInfoText;
					button.LostKeyboardFocus += HideInfoText;
				}
			}

			AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
		}

		private void ShowInfoText(object sender, EventArgs e)
		{
			if (focusCount == 0)
			{
				showInfoText.Begin(AssociatedObject);
			}

			focusCount += 1;
		}
	}
}

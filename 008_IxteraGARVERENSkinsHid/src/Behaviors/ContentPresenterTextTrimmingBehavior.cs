/*
 * Attached to a ContentPresenter, this behavior waits for the first Loaded event. It gives the
 * first TextBlock found under the presenter character-ellipsis trimming, then removes its handler
 * so the change is applied only once.
 */
using Ixtera.GARVEREN.Extensions.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Skins.Hid.Behaviors
{
	public class ContentPresenterTextTrimmingBehavior : Behavior<ContentPresenter>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.Loaded += OnAssociatedObjectLoaded;
		}

		private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
		{
			var cp = sender as ContentPresenter;
			if (cp != null)
			{
				var textBlock = cp.FindFirstChildByType<TextBlock>();
				if (textBlock != null)
				{
					textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
				}
			}
			AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
		}
	}
}

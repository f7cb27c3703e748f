/*
 * Hides an element below its resting place and slides it in or out when IsEasedOut changes, using
 * the storyboards from EaseInOutAnimation. A value of true calls OpenMenu, which plays the
 * ease-out storyboard back to offset zero. A value of false calls CloseMenu, which plays the
 * ease-in storyboard down by the element's height. The storyboards exist only after the element
 * has loaded, so changes before that do nothing, and the load handler applies a pending true
 * itself.
 */
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Ixtera.GARVEREN.Controls.Animations
{
	internal class EaseInOutAnimationBehavior : Behavior<FrameworkElement>
	{
		public static readonly DependencyProperty IsEasedOutProperty = DependencyProperty.Register("IsEasedOut", typeof(bool), typeof(EaseInOutAnimationBehavior), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsMenuOpenPropertyChangedCallback));

		private Storyboard easeInAnimation;
		private Storyboard easeOutAnimation;
		private System.Windows.Media.TranslateTransform translateTransform;

		public bool IsEasedOut
		{
			get
			{
				return (bool)GetValue(IsEasedOutProperty);
			}
			set
			{
				SetValue(IsEasedOutProperty, value);
			}
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			// Until a storyboard runs, the element is pushed a full primary-screen height down so
			// that it starts out of view.
			translateTransform = new System.Windows.Media.TranslateTransform { Y = SystemParameters.PrimaryScreenHeight };
			AssociatedObject.RenderTransform = translateTransform;
			AssociatedObject.Loaded += OnAssociatedObjectLoaded;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.SizeChanged -= OnSizeChanged;
		}

		private static void IsMenuOpenPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var easeInOutAnimationBehavior = dependencyObject as EaseInOutAnimationBehavior;
			if (easeInOutAnimationBehavior != null)
			{
				if (easeInOutAnimationBehavior.IsEasedOut)
				{
					easeInOutAnimationBehavior.OpenMenu();
				}
				else
				{
					easeInOutAnimationBehavior.CloseMenu();
				}
			}
		}

		private void CloseMenu()
		{
			if (AssociatedObject != null)
			{
				easeInAnimation?.Begin(AssociatedObject);
			}
		}

		private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs args)
		{
			easeInAnimation = EaseInOutAnimation.CreateEaseInAnimation(AssociatedObject);
			easeOutAnimation = EaseInOutAnimation.CreateEaseOutAnimation();
			AssociatedObject.SizeChanged += OnSizeChanged;
			// Unhooking here means the storyboards are built only on the first load.
			AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
			if (IsEasedOut)
			{
				OpenMenu();
			}
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			TryUpdateYProperty();
		}

		private void OpenMenu()
		{
			if (AssociatedObject != null)
			{
				easeOutAnimation?.Begin(AssociatedObject);
			}
		}

		/// <summary>
		/// While not eased out, the offset is reset to the current ActualHeight so that a resized
		/// hidden element keeps its full-height offset. The result says whether the offset was
		/// updated, and OnSizeChanged does not use it.
		/// </summary>
		private bool TryUpdateYProperty()
		{
			var animationRunning = IsEasedOut;
			if (!animationRunning)
			{
				translateTransform.SetCurrentValue(TranslateTransform.YProperty, AssociatedObject.ActualHeight);
			}

			return !animationRunning;
		}
	}
}

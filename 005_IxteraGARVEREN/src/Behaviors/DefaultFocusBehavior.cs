/*
 * A WPF behavior that moves keyboard focus into the element it is attached to, and only acts when
 * that element is a FrameworkElement. When the element loads, it stops listening for Loaded,
 * starts listening for IsEnabledChanged, and focuses the first enabled, focusable Control found by
 * walking the logical tree. Each time the element becomes enabled again, it focuses the element
 * itself if it is one of the listed input types. It then repeats the tree search after 300 ms.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Threading;

namespace Ixtera.GARVEREN.Behaviors
{
	/// <summary>
	/// Set default focus.
	/// </summary>
	public class DefaultFocusBehavior : Behavior<UIElement>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			FrameworkElement fe = AssociatedObject as FrameworkElement;
			if (fe == null)
			{
				return;
			}
			// Loaded is hooked here, while IsEnabledChanged is hooked only after the first load,
			// so OnDetaching removes both.
			fe.Loaded += OnLoaded;
		}

		protected override void OnDetaching()
		{
			FrameworkElement fe = AssociatedObject as FrameworkElement;
			if (fe != null)
			{
				fe.Loaded -= OnLoaded;
				fe.IsEnabledChanged -= OnIsEnabledChanged;
			}
			base.OnDetaching();
		}

		/// <summary>
		/// Do set focus when loaded
		/// </summary>
		private void OnLoaded(object sender, EventArgs args)
		{
			FrameworkElement fe = sender as FrameworkElement;
			if (fe == null)
			{
				return;
			}
			// Unsubscribing makes the initial focus run once per attachment, even if the element
			// is loaded again later.
			fe.Loaded -= OnLoaded;
			fe.IsEnabledChanged += OnIsEnabledChanged;
			DependencyObject defaultFocusChild = FindFirstFocusable(sender);
			if (defaultFocusChild != null)
			{
				SetFocus(defaultFocusChild as FrameworkElement);
			}
		}

		private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			bool newValue = (bool)dependencyPropertyChangedEventArgs.NewValue;

			if (newValue)
			{
				if (IsInputElement(sender))
				{
					SetFocus(sender as FrameworkElement);
				}

				// Each enable creates its own timer, which stops on its first tick, so the delayed
				// search runs once per enable.
				DispatcherTimer timer = new DispatcherTimer();
				timer.Interval = new TimeSpan(0, 0, 0, 0, 300);
				timer.Tick += (p, e) =>
				{
					timer.Stop();
					timer = null;
					DependencyObject defaultFocusChild = FindFirstFocusable(sender);
					if (defaultFocusChild != null)
					{
						SetFocus(defaultFocusChild as FrameworkElement);
					}
				};
				timer.Start();
			}
		}

		private void SetFocus(FrameworkElement fe)
		{
			if (fe == null)
			{
				return;
			}
			if (!fe.IsEnabled)
			{
				return;
			}
			// After focusing a TextBox, the caret is moved to the start of its text.
			if (fe is TextBox)
			{
				TextBox textBox = fe as TextBox;
				textBox.Focus();
				textBox.CaretIndex = 0;
			}
			else
			{
				fe.Focus();
			}
		}

		/// <summary>
		/// A depth-first, pre-order search: the element itself wins if it is an enabled, focusable
		/// Control; otherwise children are tried in logical order. It returns null for null or
		/// non-DependencyObject children.
		/// </summary>
		private DependencyObject FindFirstFocusable(object element)
		{
			if (element == null)
			{
				return null;
			}
			DependencyObject dependencyObject = element as DependencyObject;
			if (dependencyObject == null)
			{
				return null;
			}
			Control control = dependencyObject as Control;
			if (control != null)
			{
				if (control.IsEnabled && control.Focusable)
				{
					return dependencyObject;
				}
			}

			foreach (var child in LogicalTreeHelper.GetChildren(dependencyObject))
			{
				// These children are skipped whole, and their subtrees are not searched.
				if (child is TextBlock || child is Label || child is ColumnDefinition || child is RowDefinition)
				{
					continue;
				}

				DependencyObject ele = FindFirstFocusable(child);
				if (ele != null)
				{
					return ele;
				}
			}
			return null;
		}

		/// <summary>
		/// The checks use is, so subclasses of these seven types also count as input elements.
		/// </summary>
		private bool IsInputElement(object element)
		{
			if (element is TextBox)
			{
				return true;
			}
			if (element is CheckBox)
			{
				return true;
			}
			if (element is ComboBox)
			{
				return true;
			}
			if (element is Button)
			{
				return true;
			}
			if (element is ListView)
			{
				return true;
			}
			if (element is TreeView)
			{
				return true;
			}
			if (element is ListBox)
			{
				return true;
			}
			return false;
		}
	}
}

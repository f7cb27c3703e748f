/*
 * Moves keyboard focus when the associated element loads. It uses FocusedElement if set, otherwise
 * the first suitable input control found in the visual tree, otherwise the associated element
 * itself. The chosen element is remembered, and its IsEnabled and IsVisible changes refocus it
 * when they turn true. Those handlers move to a new element when a later Loaded picks another one,
 * and are removed on detach.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
  public class DefaultFocusBehavior : Behavior<FrameworkElement>
  {
    public static readonly DependencyProperty FocusedElementProperty = DependencyProperty.Register(nameof(FocusedElement), typeof(FrameworkElement), typeof(DefaultFocusBehavior), new PropertyMetadata(null));

    private FrameworkElement focusableFrameworkElement;

    public FrameworkElement FocusedElement
    {
      get => (FrameworkElement) GetValue(FocusedElementProperty);
      set => SetValue(FocusedElementProperty, value);
    }

    /// <summary>
    /// Only controls of the listed types qualify, and only when Input.GetIsReadOnly is false.
    /// Derived classes can widen or narrow this.
    /// </summary>
    protected virtual bool IsFocusableInputElement(FrameworkElement element)
    {
      if (!Input.GetIsReadOnly(element))
      {
        if (element is TextBox || element is CheckBox || element is ComboBox || element is Button ||
          element is ListView || element is TreeView || element is ListBox || element is PasswordBox)
        {
          return true;
        }
      }

      return false;
    }

    protected override void OnAttached()
    {
      base.OnAttached();
      if (AssociatedObject != null)
      {
        AssociatedObject.Loaded += OnLoaded;
      }
    }

    protected override void OnDetaching()
    {
      base.OnDetaching();
      if (AssociatedObject != null)
      {
        AssociatedObject.Loaded -= OnLoaded;
      }

      DetachFromEventHandler();
    }

    /// <summary>
    /// Loaded can fire more than once, so the previous element's handlers are detached before the
    /// new element is tracked.
    /// </summary>
    protected virtual void OnLoaded(object sender, EventArgs args)
    {
      var frameworkElement = sender as FrameworkElement;
      if (frameworkElement != null)
      {
        FrameworkElement fe;
        if (FocusedElement != null)
        {
          fe = FocusedElement;
        }
        else
        {
          // The search result may be a disabled control if no enabled candidate exists.
          fe = FindFirstFocusable(frameworkElement) ?? AssociatedObject;
        }

        if (fe != null)
        {
          DetachFromEventHandler();
          focusableFrameworkElement = fe;
          // SetFocus ignores a disabled element. The IsEnabledChanged handler then focuses it once
          // it becomes enabled.
          SetFocus(focusableFrameworkElement);
          focusableFrameworkElement.IsEnabledChanged += OnBooleanDependencyPropertyChanged;
          focusableFrameworkElement.IsVisibleChanged += OnBooleanDependencyPropertyChanged;
        }
      }
    }

    private void DetachFromEventHandler()
    {
      if (focusableFrameworkElement != null)
      {
        focusableFrameworkElement.IsEnabledChanged -= OnBooleanDependencyPropertyChanged;
        focusableFrameworkElement.IsVisibleChanged -= OnBooleanDependencyPropertyChanged;
      }
    }

    private FrameworkElement FindFirstFocusable(DependencyObject element)
    {
      FrameworkElement fallBackValue = null;

      return FindFirstFocusable(element, ref fallBackValue);
    }

    /// <summary>
    /// try to find first focusable element. If no new element found with IsEnabled = true, save alternative element as fallback.
    /// </summary>
    /// <param name="element">the element to be checked.</param>
    /// <param name="fallBackValue">if no element is found with IsEnabled set to true, use this fallback value</param>
    /// <returns>the found element</returns>
    private FrameworkElement FindFirstFocusable(DependencyObject element, ref FrameworkElement fallBackValue)
    {
      if (element == null)
      {
        return null;
      }

      if (element is FrameworkElement frameworkElement && IsFocusableInputElement(frameworkElement))
      {
        if (frameworkElement.IsEnabled)
        {
          return frameworkElement;
        }
        else if (fallBackValue == null)
        {
          fallBackValue = frameworkElement;
        }
      }

      // The search is depth first in child order, starting with the element itself. Subtrees under
      // TextBlock, Label, ColumnDefinition or RowDefinition are skipped, as are children that are
      // not FrameworkElements.
      for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
      {
        var child = VisualTreeHelper.GetChild(element, i);
        if (child is TextBlock || child is Label || child is ColumnDefinition || child is RowDefinition)
        {
          continue;
        }

        if (child is FrameworkElement childFrameworkElement)
        {
          var fe = FindFirstFocusable(childFrameworkElement, ref fallBackValue);
          // A subtree that only yields the fallback does not end the search, so an enabled control
          // later in the tree wins over an earlier disabled one.
          if (fe != null && !Equals(fe, fallBackValue))
          {
            // we found a FrameworkElement that is focusable and meets the above requirements
            return fe;
          }
        }
      }

      // we've enumerated this element's collection of children and have determined
      // that neither it nor any of its children match focus requirements. Return fallback
      return fallBackValue;
    }

    /// <summary>
    /// Handles both IsEnabled and IsVisible. Any change to true asks for focus, which SetFocus
    /// still refuses while the element is disabled.
    /// </summary>
    private void OnBooleanDependencyPropertyChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      var fe = sender as FrameworkElement;
      if (fe != null && dependencyPropertyChangedEventArgs.NewValue != null)
      {
        var isTrue = (bool)dependencyPropertyChangedEventArgs.NewValue;
        if (isTrue)
        {
          SetFocus(fe);
        }
      }
    }

    private void SetFocus(FrameworkElement fe)
    {
      if (fe != null && fe.IsEnabled)
      {
        fe.Focus();
      }
    }
  }
}

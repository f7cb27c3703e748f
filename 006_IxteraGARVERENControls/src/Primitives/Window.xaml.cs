/*
 * Borderless window base whose template supplies its own minimize, maximize and close buttons and
 * a drag area. OnApplyTemplate installs a default WindowChrome when none is set locally, then
 * fetches the four template parts and wires them up. ResizeMode changes, tracked through a
 * property descriptor, rerun the same button-visibility and double-click setup. Dragging is done
 * by a WindowDragMoveBehavior attached to the drag part, and its IsDragging flag suspends button
 * updates.
 */
namespace Ixtera.GARVEREN.Controls.Primitives
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;
    using System.Windows.Shell;

    using Ixtera.GARVEREN.Behaviors;
    using Interaction = System.Windows.Interactivity.Interaction;

    [TemplatePart(Name = "PART_MinimizeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_MaximizeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_CloseButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_Draggable", Type = typeof(ContentControl))]
    public abstract class Window : WindowBase
    {
        /// <summary>
        /// One behavior instance per window. It is attached to the drag part in OnApplyTemplate and
        /// read for IsDragging by SetChromeButtonVisibility.
        /// </summary>
        private readonly WindowDragMoveBehavior windowDragMoveBehavior = new WindowDragMoveBehavior();

        private Button closeButton;

        private ContentControl draggable;

        private Button maximizeButton;

        private Button minimizeButton;

        static Window()
        {
            // Points the default style key at this type, so derived windows get the template
            // defined for Window unless they override the key again.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata(typeof(Window)));
        }

        protected Window()
        {
            // ResizeMode is inherited from System.Windows.Window, so a value-changed callback is
            // registered through a descriptor. It refreshes the buttons and double-click maximize
            // whenever ResizeMode changes.
            var resizeModePropertyDescriptor =
                DependencyPropertyDescriptor.FromProperty(System.Windows.Window.ResizeModeProperty, typeof(Window));
            resizeModePropertyDescriptor.AddValueChanged(this, OnResizeModeChanged);
            this.Closed += (s, e) => resizeModePropertyDescriptor.RemoveValueChanged(this, OnResizeModeChanged);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Only a locally set WindowChrome suppresses this default. The default has no glass or
            // corner rounding, a 6-unit resize border and zero caption height, so the system gives
            // no title-bar drag area and moving relies on the drag behavior.
            if (ReadLocalValue(WindowChrome.WindowChromeProperty) == DependencyProperty.UnsetValue)
            {
                var defaultWindowChrome = new WindowChrome
                                              {
                                                  GlassFrameThickness =
                                                      new Thickness(0),
                                                  CornerRadius =
                                                      new CornerRadius(
                                                      0),
                                                  ResizeBorderThickness =
                                                      new Thickness(6),
                                                  CaptionHeight = 0
                                              };
                WindowChrome.SetWindowChrome(this, defaultWindowChrome);
            }

            // A part of the wrong type makes the cast throw InvalidCastException. A missing part
            // reaches the null check and throws NullReferenceException naming that part.
            this.minimizeButton = (Button)this.GetTemplateChild("PART_MinimizeButton");
            if (this.minimizeButton == null)
            {
                throw new NullReferenceException("PART_MinimizeButton");
            }

            this.maximizeButton = (Button)this.GetTemplateChild("PART_MaximizeButton");
            if (this.maximizeButton == null)
            {
                throw new NullReferenceException("PART_MaximizeButton");
            }

            this.closeButton = (Button)this.GetTemplateChild("PART_CloseButton");
            if (this.closeButton == null)
            {
                throw new NullReferenceException("PART_CloseButton");
            }

            this.draggable = (ContentControl)this.GetTemplateChild("PART_Draggable");
            if (this.draggable == null)
            {
                throw new NullReferenceException("PART_Draggable");
            }

            this.minimizeButton.Click += this.OnMinimize;
            this.maximizeButton.Click += this.OnMaximize;

            // This must run after the parts are fetched, because SetDragability and
            // SetChromeButtonVisibility skip parts that are still null. That is why both are
            // applied here as well as on ResizeMode changes.
            SetDragability(this);

            this.closeButton.Click += this.OnClose;
            var behaviors = Interaction.GetBehaviors(this.draggable);
            behaviors.Add(this.windowDragMoveBehavior);

            SetChromeButtonVisibility(this);
        }

        private static void OnResizeModeChanged(object sender, EventArgs eventArgs)
        {
            var window = sender as Window;
            if (window != null)
            {
                SetChromeButtonVisibility(window);
                SetDragability(window);
            }
        }

        private static void SetChromeButtonVisibility(Window window)
        {
            // Skipped while a drag is under way, so a ResizeMode change during a drag leaves the
            // buttons as they were. CanResizeWithGrip shows both buttons, as CanResize does.
            if (window != null && !window.windowDragMoveBehavior.IsDragging)
            {
                switch (window.ResizeMode)
                {
                    case ResizeMode.NoResize:
                        if (window.maximizeButton != null)
                        {
                            window.maximizeButton.Visibility = Visibility.Collapsed; 
                        }

                        if (window.minimizeButton != null)
                        {
                            window.minimizeButton.Visibility = Visibility.Collapsed;
                        }

                        break;

                    case ResizeMode.CanMinimize:
                        if (window.maximizeButton != null)
                        {
                            window.maximizeButton.Visibility = Visibility.Collapsed;
                        }

                        if (window.minimizeButton != null)
                        {
                            window.minimizeButton.Visibility = Visibility.Visible;
                        }

                        break;

                    case ResizeMode.CanResize:
                    case ResizeMode.CanResizeWithGrip:
                        if (window.maximizeButton != null)
                        {
                            window.maximizeButton.Visibility = Visibility.Visible;
                        }

                        if (window.minimizeButton != null)
                        {
                            window.minimizeButton.Visibility = Visibility.Visible;
                        }

                        break;
                }
            }
        }
        
        private static void SetDragability(Window window)
        {
            if (window?.draggable != null)
            {
                // Removing before adding keeps at most one subscription, so repeated ResizeMode
                // changes never make one double-click toggle twice. Only the two resizable modes
                // get double-click maximize.
                window.draggable.MouseDoubleClick -= window.OnMaximize;
                if (window.ResizeMode == ResizeMode.CanResize || window.ResizeMode == ResizeMode.CanResizeWithGrip)
                {
                    window.draggable.MouseDoubleClick += window.OnMaximize;
                }
            }
        }

        private void OnClose(object sender, RoutedEventArgs routedEventArgs)
        {
            this.Close();
        }

        /// <summary>
        /// Shared by the maximize button's Click and the drag part's MouseDoubleClick, because the
        /// RoutedEventArgs parameter accepts both argument types. It toggles: Maximized goes to
        /// Normal, and Normal or Minimized goes to Maximized.
        /// </summary>
        private void OnMaximize(object sender, RoutedEventArgs routedEventArgs)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
            else
            {
                this.WindowState = WindowState.Maximized;
            }

            // Marking the event handled stops the click or double-click from bubbling further.
            routedEventArgs.Handled = true;
        }

        private void OnMinimize(object sender, RoutedEventArgs e)
        {
            // Only sets the state; the event is not marked handled, unlike in OnMaximize.
            this.WindowState = WindowState.Minimized;
        }
    }
}

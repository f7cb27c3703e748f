/*
 * Provides an abstract borderless window whose template must supply minimise, maximise and close
 * buttons plus a drag area. The constructor removes the system window style and attaches a
 * BorderlessWindowBehavior, which is detached again when the window closes. OnApplyTemplate then
 * fetches the four template parts, wires the buttons, makes a double-click on the drag area toggle
 * maximise, and attaches a WindowDragMoveBehavior to that area. Button visibility follows
 * ResizeMode through a change listener. It is left alone while the drag behaviour reports
 * IsDragging, because that behaviour briefly switches ResizeMode to NoResize during a drag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.SAINT.BorderlessWindow
{
    [TemplatePart(Name = "PART_MinimizeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_MaximizeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_CloseButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_Draggable", Type = typeof(ContentControl))]
    public abstract class Window : System.Windows.Window
    {
        #region Private Fields

        private readonly BorderlessWindowBehavior borderlessWindowBehavior = new BorderlessWindowBehavior
        {
            DrawWindowOsShadow = false
        };

        private Button closeButton;
        private ContentControl draggable;
        private Button maximizeButton;
        private Button minimizeButton;

        private readonly WindowDragMoveBehavior windowDragMoveBehavior = new WindowDragMoveBehavior
        {
            DisableAeroSnapEffect = true
        };

        #endregion Private Fields

        #region Protected Constructors

        protected Window()
        {
            // Listens for ResizeMode changes on this instance only. The handler is static and gets
            // the window back from the sender, so the chrome buttons follow every later ResizeMode
            // change.
            DependencyPropertyDescriptor.FromProperty(Window.ResizeModeProperty, typeof(Window)).AddValueChanged(this, OnResizeModeChanged);

            WindowStyle = WindowStyle.None;
            AllowsTransparency = false;

            // Attached before any template exists; the matching Detach happens in OnClosed.
            Interaction.GetBehaviors(this).Add(borderlessWindowBehavior);
        }

        #endregion Protected Constructors

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part is required: a template lacking any of the four makes this throw a
            // NullReferenceException carrying the part name, before any handler is wired.
            minimizeButton = GetTemplateChild("PART_MinimizeButton") as Button;
            if (minimizeButton == null)
                throw new NullReferenceException("PART_MinimizeButton");

            maximizeButton = GetTemplateChild("PART_MaximizeButton") as Button;
            if (maximizeButton == null)
                throw new NullReferenceException("PART_MaximizeButton");

            closeButton = GetTemplateChild("PART_CloseButton") as Button;
            if (closeButton == null)
                throw new NullReferenceException("PART_CloseButton");

            draggable = GetTemplateChild("PART_Draggable") as ContentControl;
            if (draggable == null)
                throw new NullReferenceException("PART_Draggable");

            minimizeButton.Click += OnMinimize;
            maximizeButton.Click += OnMaximize;
            // The double-click rule is decided from ResizeMode as it stands at this moment; later
            // ResizeMode changes only update button visibility.
            SetDragability(this);
            closeButton.Click += OnClose;

            Interaction.GetBehaviors(draggable).Add(windowDragMoveBehavior);

            // Needed here because ResizeMode changes seen before the template was applied found
            // the button fields still null and changed nothing.
            SetChromeButtonVisibility(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            borderlessWindowBehavior.Detach();
            DependencyPropertyDescriptor.FromProperty(Window.ResizeModeProperty, typeof(Window)).RemoveValueChanged(this, OnResizeModeChanged);
            base.OnClosed(e);
        }

        private static void OnResizeModeChanged(object sender, EventArgs eventArgs)
        {
            var window = sender as Window;
            if (window != null)
            {
                SetChromeButtonVisibility(window);
            }
        }

        private static void SetChromeButtonVisibility(Window window)
        {
            // While dragging, the drag behaviour may set ResizeMode to NoResize and back. Without
            // this check, both buttons would be hidden for the length of every drag.
            if (window != null && !window.windowDragMoveBehavior.IsDragging)
            {
                // CanResizeWithGrip shows both buttons, as CanResize does.
                switch (window.ResizeMode)
                {
                    case ResizeMode.NoResize:
                        // Hidden rather than Collapsed, so the remaining buttons keep their layout
                        // positions.
                        if (window.maximizeButton != null) window.maximizeButton.Visibility = Visibility.Hidden;
                        if (window.minimizeButton != null) window.minimizeButton.Visibility = Visibility.Hidden;
                        break;

                    case ResizeMode.CanMinimize:
                        if (window.maximizeButton != null) window.maximizeButton.Visibility = Visibility.Hidden;
                        if (window.minimizeButton != null) window.minimizeButton.Visibility = Visibility.Visible;
                        break;

                    case ResizeMode.CanResize:
                    case ResizeMode.CanResizeWithGrip:
                        if (window.maximizeButton != null) window.maximizeButton.Visibility = Visibility.Visible;
                        if (window.minimizeButton != null) window.minimizeButton.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        private static void SetDragability(Window window)
        {
            if (window != null && window.draggable != null)
            {
                // Removing first keeps at most one subscription if this runs more than once.
                window.draggable.MouseDoubleClick -= window.OnMaximize;
                if (window.ResizeMode == ResizeMode.CanResize || window.ResizeMode == ResizeMode.CanResizeWithGrip)
                    window.draggable.MouseDoubleClick += window.OnMaximize;
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void OnClose(object sender, RoutedEventArgs routedEventArgs)
        {
            Close();
        }

        /// <summary>
        /// Serves both the maximise button's Click and the drag area's MouseDoubleClick. Marking
        /// the event handled stops the double-click from bubbling further up.
        /// </summary>
        private void OnMaximize(object sender, RoutedEventArgs routedEventArgs)
        {
            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
            }
            else
            {
                WindowState = WindowState.Maximized;
            }
            routedEventArgs.Handled = true;
        }
        private void OnMinimize(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        #endregion Private Methods
    }
}

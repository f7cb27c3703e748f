using System;
using System.Windows;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    /// <summary>
    ///   Resize Behavior takes care about correct position of resizeable window if it is stuck to screen edges.
    /// </summary>
    public class WindowResizeBehavior : Behavior<Window>
    {
        #region Fields

        private double newHeight;

        private double newLeftPosition;

        private double newTopPosition;

        private double newWidth;

        private bool windowWasStuckToBottomBorder;

        private bool windowWasStuckToLeftBorder;

        private bool windowWasStuckToRightBorder;

        private bool windowWasStuckToTopBorder;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Calculates the position for boundaries.
        /// </summary>
        /// <param name="windowOnScreenPosition">The window on screen position.</param>
        /// <param name="currentWindowSize">The current window size.</param>
        /// <param name="expandSize">The expand size.</param>
        /// <param name="screenOffset">The screen offset.</param>
        /// <param name="workingareaSize">The workingarea size.</param>
        /// <param name="windowWasStuckedToLowerBorder">if set to <c>true</c> [window was stucked to lower border].</param>
        /// <param name="windowWasStuckedToHigherBorder">if set to <c>true</c> [window was stucked to higher border].</param>
        /// <returns> New position on screen </returns>
        public static double CalculatePositionForBoundaries(double windowOnScreenPosition,
                                                            double currentWindowSize,
                                                            double expandSize,
                                                            int screenOffset,
                                                            int workingareaSize,
                                                            bool windowWasStuckedToLowerBorder,
                                                            bool windowWasStuckedToHigherBorder)
        {
            var endOfWorkingArea = screenOffset + workingareaSize;

            //position of window relative to primary window (-screenoffset = 0)
            var endOfWindow = windowOnScreenPosition + currentWindowSize;

            //position of window that does not respect boundaries
            var endOfWindowAfterSize = endOfWindow + expandSize;

            var halfExpandSize = expandSize / 2;

            if (windowWasStuckedToLowerBorder)
            {
                return windowOnScreenPosition;
            }

            if (windowWasStuckedToHigherBorder)
            {
                return windowOnScreenPosition - expandSize;
            }

            // touchpanel offset is not equal 0, so window will be sucked to left screen egde
            if (screenOffset > 0 && screenOffset - windowOnScreenPosition > 0 && screenOffset - windowOnScreenPosition < endOfWindow - screenOffset)
            {
                return screenOffset + 1;
            }

            if (endOfWindow + halfExpandSize > endOfWorkingArea)
            {
                // now the size has changed the window is on the border
                var sizeExceedBorder = endOfWindowAfterSize - endOfWorkingArea;

                // half of the size left the window so that only half of the difference before stretch is inside the context
                if (sizeExceedBorder > expandSize)
                {
                    return windowOnScreenPosition - sizeExceedBorder;
                }

                // very big stretch so that left and right edge are outside and the window will be stuck to the left edge:
                return windowOnScreenPosition - expandSize;
            }

            if (windowOnScreenPosition - halfExpandSize < screenOffset)
            {
                return windowOnScreenPosition;
            }

            var newPositionOnScreen = windowOnScreenPosition - halfExpandSize;
            if (newPositionOnScreen < screenOffset)
            {
                newPositionOnScreen = screenOffset;
            }
            return newPositionOnScreen;
        }

        /// <summary>
        ///   Called when the behavior is attached to the associated object, which will only
        ///   happen once.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            if (this.AssociatedObject.IsLoaded)
            {
                this.Initialize();
            }
            else
            {
                this.AssociatedObject.ContentRendered += this.OnContentRendered;
            }
        }

        /// <summary>
        ///   Called when the behavior is being detached from its
        ///   <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject" />.
        /// </summary>
        protected override void OnDetaching()
        {
            this.AssociatedObject.SizeChanged -= this.OnSizeChanged;
            this.AssociatedObject.LocationChanged -= this.OnLocationChanged;
            this.AssociatedObject.ContentRendered -= this.OnContentRendered;

            base.OnDetaching();
        }

        private static System.Drawing.Rectangle GetScreenRectangle(Window window)
        {
            return
                System.Windows.Forms.Screen.GetWorkingArea(new System.Drawing.Rectangle(
                    Convert.ToInt32(window.Left),
                    Convert.ToInt32(window.Top),
                    Convert.ToInt32(window.Width),
                    Convert.ToInt32(window.Height)));
        }

        /// <summary>
        ///   Subscribes to the size and location changes of the window.
        /// </summary>
        private void Initialize()
        {
            this.AssociatedObject.SizeChanged += this.OnSizeChanged;
            this.AssociatedObject.LocationChanged += this.OnLocationChanged;
        }

        private void OnContentRendered(object sender, EventArgs e)
        {
            this.Initialize();
            this.AssociatedObject.ContentRendered -= this.OnContentRendered;
        }

        private void OnLocationChanged(object sender, EventArgs e)
        {
            this.windowWasStuckToTopBorder = this.windowWasStuckToBottomBorder = false;
            this.windowWasStuckToLeftBorder = this.windowWasStuckToRightBorder = false;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged)
            {
                var previousHeightTop = e.PreviousSize.Height;

                this.newHeight = e.NewSize.Height;
                var diff = this.newHeight - previousHeightTop; // we need the total offset

                var rectangle = GetScreenRectangle(this.AssociatedObject);

                this.newTopPosition = CalculatePositionForBoundaries(
                    this.AssociatedObject.Top,
                    this.AssociatedObject.Height,
                    diff,
                    rectangle.Top,
                    rectangle.Size.Height,
                    this.windowWasStuckToTopBorder,
                    this.windowWasStuckToBottomBorder);
                
                if (Math.Abs(this.newTopPosition - this.AssociatedObject.Top) < 0.1)
                {
                    this.windowWasStuckToTopBorder = true;
                }
                if (Math.Abs(this.newTopPosition - (this.AssociatedObject.Top - diff)) < 0.1)
                {
                    this.windowWasStuckToBottomBorder = true;
                }

                this.AssociatedObject.Top = this.newTopPosition;
            }

            if (e.WidthChanged)
            {
                var previousWidthLeft = e.PreviousSize.Width;

                this.newWidth = e.NewSize.Width;

                var diff = this.newWidth - previousWidthLeft; // we need the total offset, so half is left half is right

                var rectangle = GetScreenRectangle(this.AssociatedObject);

                this.newLeftPosition = CalculatePositionForBoundaries(
                    this.AssociatedObject.Left,
                    this.AssociatedObject.Width,
                    diff,
                    rectangle.Left,
                    rectangle.Width,
                    this.windowWasStuckToLeftBorder,
                    this.windowWasStuckToRightBorder);

                if (Math.Abs(this.newLeftPosition - this.AssociatedObject.Left) < 0.1)
                {
                    this.windowWasStuckToLeftBorder = true;
                }
                if (Math.Abs(this.newLeftPosition - (this.AssociatedObject.Left - diff)) < 0.1)
                {
                    this.windowWasStuckToRightBorder = true;
                }

                this.AssociatedObject.Left = this.newLeftPosition;
            }
        }

        #endregion
    }
}

namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    using Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.ViewModels;

    /// <summary>
    /// The exception dialog view.
    /// </summary>
    public partial class ExceptionDialogView
    {
        #region Static Fields

        /// <summary>
        /// The expanded Windows-Size.
        /// </summary>
        private const double expandedH300 = 300;

        /// <summary>
        /// The expander duration.
        /// </summary>
        private const double expandDuration = 0.1;

        #endregion

        #region Fields

        /// <summary>
        /// The gets true when the window is activated first.
        /// </summary>
        private bool activated;

        /// <summary>
        /// True if a send-Action was elevated.
        /// </summary>
        private readonly bool canSenden;

        /// <summary>
        /// The details height.
        /// </summary>
        private double currentDetailsH = 200;

        /// <summary>
        /// True, if after the expansion of the details-window, the control events are functional.
        /// </summary>
        private bool enableEvents;

        /// <summary>
        /// True, if the details-window is expanded.
        /// </summary>
        private bool expanded;

        /// <summary>
        /// Gets the distance that the window has been moved up.
        /// </summary>
        private double movedTop;

        /// <summary>
        /// The starting width in case of a manual expansion.
        /// </summary>
        private double startWH;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogView"/> class. 
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public ExceptionDialogView(ExceptionDialogArgs model) : this()
        {
            this.DataContext = new ExceptionDialogViewModel(model);
            if (model != null)
            {
                this.canSenden = model.OnSend != null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogView"/> class.
        /// </summary>
        public ExceptionDialogView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the after the collapse of the details-window is completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void CollapsDetailsAnimationCompleted(object sender, EventArgs e)
        {
            this.details.BeginAnimation(FrameworkElement.HeightProperty, null);
            this.details.Height = 0;
            this.ResizeMode = ResizeMode.NoResize;
            this.MinHeight = this.startWH;
            this.Height = this.startWH;
            this.enableEvents = true;
            this.expanded = false;
        }

        /// <summary>
        /// Gets after the expander is completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ExpanderClick(object sender, RoutedEventArgs e)
        {
            if (this.expanded)
            {
                this.enableEvents = false;
                this.StartCollapsDetailsAnimation();
                return;
            }

            this.enableEvents = false;
            this.StartExpandDetailsAnimation();
        }

        /// <summary>
        /// Gets after the expansion of the details-window is completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ExpandingDetailsAnimationCompleted(object sender, EventArgs e)
        {
            // Window has to be made resizeable, at the time a DoubleAnimation is working on the height / Changing SizeToConent within Animation.Completed doesnt work and the Window has a fixed Height.
            this.SizeToContent = SizeToContent.Manual;
            this.ResizeMode = ResizeMode.CanResizeWithGrip;
            this.details.Height = expandedH300;
            this.MinHeight += expandedH300;

            this.details.BeginAnimation(FrameworkElement.HeightProperty, null);
            this.expanded = true;
            this.enableEvents = true;
        }

        /// <summary>
        /// Called after the collapse of the details panel, in the event that the new height of the dialog would be greater than the current screen height.
        /// The window is moved upwards to provide a better view of the dialog and details.
        /// </summary>
        private void MoveWindowAfterCollapsDetails()
        {
            if (this.movedTop > 0)
            {
                var moveWindow = new DoubleAnimation();
                moveWindow.Completed += this.MovingWindowAnimationCompleted;
                moveWindow.To = this.Top + this.movedTop;
                moveWindow.Duration = TimeSpan.FromSeconds(expandDuration);

                this.BeginAnimation(TopProperty, moveWindow);
            }
        }

        /// <summary>
        /// Called after the expansion of the details panel, in the event that the new height of the dialog would be greater than the current screen height.
        /// The window is moved upwards to provide a better view of the dialog and details.
        /// </summary>
        private void MoveWindowAfterExpandDetails()
        {
            this.movedTop = 0;

            var offset = 150d;

            if (this.Top - offset > 0)
            {
                if (this.Top + this.startWH + offset > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height && this.Top - expandedH300 > 0)
                {
                    offset = expandedH300;
                }

                this.movedTop = offset;
            }

            if (this.movedTop > 0)
            {
                var moveWindow = new DoubleAnimation();

                moveWindow.Completed += this.MovingWindowAnimationCompleted;
                moveWindow.To = this.Top - offset;
                moveWindow.Duration = TimeSpan.FromSeconds(expandDuration);
                this.BeginAnimation(TopProperty, moveWindow);
            }
        }

        /// <summary>
        /// After the end of the animation, Top Property are handed over to the window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void MovingWindowAnimationCompleted(object sender, EventArgs e)
        {
            this.BeginAnimation(TopProperty, null);
        }

        /// <summary>
        /// Moves the Window after a left mouse button down event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnDragMove(object sender, MouseButtonEventArgs e)
        {
            if (this.expanded)
            {
                this.ResizeMode = ResizeMode.NoResize;
            }

            this.DragMove();

            if (this.expanded)
            {
                this.ResizeMode = ResizeMode.CanResizeWithGrip;
            }
        }

        /// <summary>
        /// Starts the collaps details animation.
        /// </summary>
        private void StartCollapsDetailsAnimation()
        {
            var animDetails = new DoubleAnimation();
            animDetails.Completed += this.CollapsDetailsAnimationCompleted;
            animDetails.To = 0;
            animDetails.Duration = TimeSpan.FromSeconds(expandDuration);

            this.details.BeginAnimation(FrameworkElement.HeightProperty, animDetails);

            this.MoveWindowAfterCollapsDetails();
        }

        /// <summary>
        /// Starts the expand details animation.
        /// </summary>
        private void StartExpandDetailsAnimation()
        {
            this.SizeToContent = SizeToContent.Height;

            var animDetails = new DoubleAnimation();
            animDetails.Completed += this.ExpandingDetailsAnimationCompleted;
            animDetails.To = expandedH300;
            animDetails.Duration = TimeSpan.FromSeconds(expandDuration);

            var storyboardDetailsShow = this.Resources["StoryboardDetailsShow"] as Storyboard;

            this.details.BeginAnimation(FrameworkElement.HeightProperty, animDetails);

            if (storyboardDetailsShow != null)
            {
                storyboardDetailsShow.Begin();
            }

            this.MoveWindowAfterExpandDetails();
        }

        /// <summary>
        /// Toggles the ButtonExpander
        /// </summary>
        /// <param name="actualWidth">The actual width.</param>
        /// <param name="actualHeight">The actual height.</param>
        private void ToggleIsCollapsingEnabled(double actualWidth, double actualHeight)
        {
            if ((actualWidth <= 416) && (actualHeight <= this.MinHeight))
            {
                if (this.toggleButton.IsEnabled == false)
                {
                    this.toggleButton.IsEnabled = true;
                }
            }
            else
            {
                if (this.toggleButton.IsEnabled)
                {
                    this.toggleButton.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Gets when the Window is Activated, MinHeight and startWH is set.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void Window_Activated(object sender, EventArgs e)
        {
            if (this.activated)
            {
                return;
            }

            this.MinHeight = this.Height;
            this.startWH = this.Height;
            this.SizeToContent = SizeToContent.Manual;
            this.activated = true;
        }

        /// <summary>
        /// Gets the size changed of the window view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.enableEvents == false)
            {
                return;
            }

            this.details.Height = this.details.Height + (e.NewSize.Height - e.PreviousSize.Height);
            this.currentDetailsH = this.details.Height;

            this.ToggleIsCollapsingEnabled(e.NewSize.Width, e.NewSize.Height);

            if (e.NewSize.Width > 416)
            {
                if (this.buttonLeftBorder.Visibility == Visibility.Collapsed)
                {
                    this.buttonLeftBorder.Visibility = Visibility.Visible;
                }

                if ((this.canSenden == false) && (this.buttonACKNOWLEDGEStart.Visibility == Visibility.Collapsed))
                {
                    this.buttonACKNOWLEDGEStart.Visibility = Visibility.Visible;
                    this.buttonACKNOWLEDGECenter.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                if (this.canSenden == false)
                {
                    this.buttonLeftBorder.Visibility = Visibility.Collapsed;
                    this.buttonACKNOWLEDGECenter.Visibility = Visibility.Visible;
                    this.buttonACKNOWLEDGEStart.Visibility = Visibility.Collapsed;
                }
            }
        }

        #endregion
    }
}

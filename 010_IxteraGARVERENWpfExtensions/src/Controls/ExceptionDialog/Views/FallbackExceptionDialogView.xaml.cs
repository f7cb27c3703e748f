namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.Views
{
    using System.Windows;
    using System.Windows.Controls.Primitives;

    using Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.ViewModels;

    /// <summary>
    /// The exception dialog view.
    /// </summary>
    public partial class FallbackExceptionDialogView
    {
        #region Fields

        /// <summary>
        /// The original window height.
        /// </summary>
        private double originalWindowHeight;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FallbackExceptionDialogView"/> class. 
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public FallbackExceptionDialogView(ExceptionDialogArgs model) : this()
        {
            this.DataContext = new ExceptionDialogViewModel(model);
        }

        private double originalExpanderHeight = 220;

        /// <summary>
        /// Initializes a new instance of the <see cref="FallbackExceptionDialogView"/> class.
        /// </summary>
        public FallbackExceptionDialogView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The on toggle expander executed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnToggleExpander(object sender, RoutedEventArgs e)
        {
            var toggle = sender as ToggleButton;
            if (toggle != null)
            {
                if (toggle.IsChecked == true)
                {
                    this.rootRow0.Height = new GridLength(this.rootRow0.ActualHeight + this.rootRow1.ActualHeight - this.buttonBar.ActualHeight);
                    this.originalWindowHeight = this.Height;
                    this.Height = this.originalWindowHeight + this.originalExpanderHeight;
                    this.MinHeight = 500;
                }
                else
                {
                    this.MinHeight = 280;
                    this.originalExpanderHeight = this.Height - this.originalWindowHeight;
                    this.Height = this.originalWindowHeight;
                    this.rootRow0.Height = new GridLength(1, GridUnitType.Star);
                }
            }
        }

        #endregion
    }
}

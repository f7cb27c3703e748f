namespace Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog.Views
{
    using System.Windows;
    using System.Windows.Input;
    using Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog.ViewModels;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Interaction logic for ChangePwdDialogView.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ChangePwdDialogView : Window
    {
        /// <summary>
        /// Instance of <see cref="ChangePwdDialogViewModel"/>
        /// </summary>
        private ChangePwdDialogViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePwdDialogView" /> class.
        /// </summary>
        public ChangePwdDialogView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the view model of the change password dialog.
        /// </summary>
        /// <value>The view model.</value>
        [Import(typeof(ChangePwdDialogViewModel))]
        public ChangePwdDialogViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }

            set
            {
                this.viewModel = value;
                this.DataContext = value;
            }
        }

        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        /// <param name="changePwdDialogArgs">The change password dialog args.</param>
        public void Initialize(ChangePwdDialogArgs changePwdDialogArgs)
        {
            this.viewModel.InitializeViewModel(changePwdDialogArgs);
            details.oldPasswordBox.Focus();
        }

        private void OnDragMove(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}

using Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.ViewModels;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.Views
{
    ///<summary>
    /// Interaction logic for LoginDialogView.xaml
    ///</summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LoginDialogView : Window
    {
        private bool altWasDown = false;
        private bool canCancel = false;

        private LoginDialogViewModel viewModel;

        /// <summary>
        ///    Sets a new instance of the <see cref="LoginDialogView" /> class.
        /// </summary>
        public LoginDialogView()
        {
            this.InitializeComponent();
        }

        public PasswordBox PasswordBox
        {
            get { return this.details.passwordBox; }
        }

        public UIElement TextBoxUserName
        {
            get { return this.details.textBoxUserName; }
        }

        ///<summary>
        /// Gets or sets the view model for this view.
        ///</summary>
        [Import(typeof(LoginDialogViewModel))]
        public LoginDialogViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }
            set
            {
                this.DataContext = value;
                this.viewModel = value;
            }
        }

        public void Initialize(LoginDialogArgs loginDialogArgs)
        {
            this.ViewModel.InitializeViewModel(loginDialogArgs);

            this.details.passwordBox.Password = string.Empty;
            this.canCancel = this.ViewModel.ShowCloseWhenLocked;
        }

        ///<summary> 
        /// Handles the Activated event of the Window control.
        ///</summary>
        ///<param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            this.SetInitialFocus();
        }

        ///<summary> 
        /// Called when the left mouse button is down.
        ///</summary>
        ///<param name="sender">The sender of the event.</param>
        ///<param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnDragMove(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void SetInitialFocus()
        {
            if (!string.IsNullOrEmpty(this.viewModel.UserName) || !this.viewModel.IsUserNameEnabled)
            {
                this.details.passwordBox.Focus();
            }
            else
            {
                this.details.textBoxUserName.Focus();
            }
        }

        ///<summary> 
        /// Disable direct keys
        ///</summary>
        ///<param name="sender">The sender of the event.</param>
        ///<param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.canCancel)
            {
                return;
            }

            // Disable Alt + F4
            if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
            {
                this.altWasDown = true;
            }

            if (e.SystemKey == Key.F4 && this.altWasDown)
            {
                e.Handled = true;
            }
        }

        ///<summary> 
        /// Disable direct keys
        ///</summary>
        ///<param name="sender">The sender of the event.</param>
        ///<param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (this.canCancel)
            {
                return;
            }

            // Disable Alt + F4
            if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
            {
                this.altWasDown = false;
            }

            if (e.SystemKey == Key.F4 && this.altWasDown)
            {
                e.Handled = true;
            }
        }
    }
}

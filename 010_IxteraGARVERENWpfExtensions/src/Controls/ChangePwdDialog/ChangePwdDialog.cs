namespace Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog
{
    using System.ComponentModel.Composition;
    using System.Windows;

    using Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog.Views;
    using Ixtera.GARVEREN.WpfExtensions.Resources;

    /// <summary>
    /// Class represents the ChangePwdDialog.
    /// </summary>
    [Export(typeof(IChangePwdDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChangePwdDialog : IChangePwdDialog
    {
        #region Constructors

        /// <summary>
        /// The change pwd dialog view.
        /// </summary>
        private readonly ChangePwdDialogView changePwdDialogView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePwdDialog"/> class.
        /// </summary>
        /// <param name="changePwdDialogView">The Dialog to show.</param>
        [ImportingConstructor]
        public ChangePwdDialog(ChangePwdDialogView changePwdDialogView)
        {
            this.changePwdDialogView = changePwdDialogView;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Shows the specified ChangePwdDialog with the specified settings
        /// </summary>
        /// <param name="changePwdDialogArgs">
        /// The Args.
        /// </param>
        public void Show(ChangePwdDialogArgs changePwdDialogArgs)
        {
            this.InternalShow(changePwdDialogArgs);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Shows the specified change pwd dialog args.
        /// </summary>
        /// <param name="changePwdDialogArgs">
        /// The change pwd dialog args.
        /// </param>
        private void InternalShow(ChangePwdDialogArgs changePwdDialogArgs)
        {
            changePwdDialogArgs.OnCloseParent = this.changePwdDialogView.Close;

            if (changePwdDialogArgs.OnOK == null)
            {
                changePwdDialogArgs.OnOK += this.changePwdDialogView.Close;
            }

            if (string.IsNullOrEmpty(changePwdDialogArgs.Title))
            {
                changePwdDialogArgs.Title = Resources.ChangePwdDialog_Caption_Title;
            }
            else
            {
                changePwdDialogArgs.Title = changePwdDialogArgs.Title;
            }

            this.changePwdDialogView.Title = changePwdDialogArgs.Title;

            // BEGIN FIX #420522
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                this.changePwdDialogView.Owner = Application.Current.MainWindow;
                this.changePwdDialogView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                this.changePwdDialogView.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            this.changePwdDialogView.Initialize(changePwdDialogArgs);
            var ownerNotSet = this.changePwdDialogView.Owner == null;
            this.changePwdDialogView.ShowInTaskbar = changePwdDialogArgs.ShowInTaskbar ?? ownerNotSet;
            this.changePwdDialogView.ShowDialog();

            // END FIX #420522
        }

        #endregion
    }
}

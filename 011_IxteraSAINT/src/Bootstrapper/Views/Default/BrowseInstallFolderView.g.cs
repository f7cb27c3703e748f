using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// BrowseInstallFolderView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(BrowseInstallFolderView), ViewModelType = typeof(BrowseInstallFolderViewModel))]
    public partial class BrowseInstallFolderView : System.Windows.Controls.UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of BrowseInstallFolderView.
        /// </summary>
        public BrowseInstallFolderView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// BrowseButtonClicked
        /// </summary>
        private void BrowseButtonClicked(object sender, RoutedEventArgs e)
        {
            BrowseInstallFolderViewModel viewModel = (BrowseInstallFolderViewModel)this.DataContext;
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = viewModel.InstallFolder;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    viewModel.InstallFolder = dialog.SelectedPath;
                }
            }
        }

        #endregion
    }
}

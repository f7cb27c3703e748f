/*
 * Implements the about-dialog view contract on a WPF Window by forwarding each interface member to
 * the Window member of the same name, so callers working through IAboutDialogView drive the real
 * window. MEF exports it as a non-shared part, which gives each import a fresh window, and a
 * closed Window cannot be shown again. The DataContext set through this interface is the one the
 * dialog's button commands read back as their view model.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog.Views
{
    using System.Windows;
    using System.Windows.Media;

    using Ixtera.GARVEREN.Controls.AboutDialog.Interfaces;

    [System.ComponentModel.Composition.Export(typeof(IAboutDialogView))]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class AboutDialogView : Window, IAboutDialogView
    {
        public AboutDialogView()
        {
            this.InitializeComponent();
        }

        object IAboutDialogView.DataContext
        {
            get
            {
                return this.DataContext;
            }

            set
            {
                this.DataContext = value;
            }
        }

        ImageSource IAboutDialogView.Icon
        {
            get
            {
                return Icon;
            }

            set
            {
                Icon = value;
            }
        }

        Window IAboutDialogView.Owner
        {
            get
            {
                return Owner;
            }

            set
            {
                Owner = value;
            }
        }

        bool IAboutDialogView.ShowInTaskbar
        {
            get
            {
                return ShowInTaskbar;
            }

            set
            {
                ShowInTaskbar = value;
            }
        }

        WindowStartupLocation IAboutDialogView.WindowStartupLocation
        {
            get
            {
                return WindowStartupLocation;
            }

            set
            {
                WindowStartupLocation = value;
            }
        }

        void IAboutDialogView.Close()
        {
            Close();
        }

        /// <summary>
        /// Shows the window modally and returns its DialogResult once it closes.
        /// </summary>
        bool? IAboutDialogView.ShowDialog() => ShowDialog();
    }
}

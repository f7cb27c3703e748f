/*
 * Code-behind for the database selection user control, exported through DialogMaskViewExport to
 * pair with DatabaseSelectionViewModel. Its constructor only loads the XAML markup through
 * InitializeComponent.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType = typeof (DatabaseSelectionView),
                          ViewModelType = typeof (DatabaseSelectionViewModel))]
    public partial class DatabaseSelectionView : UserControl
    {
        public DatabaseSelectionView()
        {
            InitializeComponent();
        }
    }
}

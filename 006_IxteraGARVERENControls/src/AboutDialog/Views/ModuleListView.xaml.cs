/*
 * Code-behind for the module list view, whose constructor only loads its XAML with the module
 * header text.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ModuleListView.xaml
    /// </summary>
    public partial class ModuleListView : UserControl
    {
        public ModuleListView()
        {
            this.InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Ixtera.Powertools.Views
{
    /// <summary>
    /// The "About" tile of the moment (<see cref="ViewModels.MomentAboutTileViewModel"/>).
    /// </summary>
    public partial class MomentAboutTileView : UserControl
    {
        public MomentAboutTileView()
        {
            InitializeComponent();
        }
    }
}

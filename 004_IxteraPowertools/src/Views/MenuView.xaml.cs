using System.ComponentModel.Composition;
using System.Windows.Controls;
using Ixtera.GARVEREN.Skins.Hid.Views;

namespace Ixtera.Powertools.Views
{
    /// <summary>
    /// The module menu with the about tile (<see cref="ViewModels.MenuViewModel"/>): the moment view the moment
    /// fader fades in and out; the shell shows it over the stage.
    /// </summary>
    [Export(typeof(IMomentView))]
    public partial class MenuView : Grid, IMomentView
    {
        public MenuView()
        {
            InitializeComponent();
        }
    }
}

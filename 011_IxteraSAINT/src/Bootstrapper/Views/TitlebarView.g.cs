using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views
{
    /// <summary>
    /// TitlebarView
    /// </summary>
    public partial class TitlebarView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of TitlebarView.
        /// </summary>
        public TitlebarView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views
{
    /// <summary>
    /// ShellView
    /// </summary>
    public partial class ShellView : System.Windows.Window
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of ShellView.
        /// </summary>
        public ShellView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

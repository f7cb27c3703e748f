/*
 * Code-behind for a user control holding an empty named grid; the constructor only loads its XAML
 * markup.
 */
using System.Windows.Controls;

namespace LibScaleSetup
{
    /// <summary>
    /// Interaction logic for UserControlMessage.xaml
    /// </summary>
    public partial class UserControlMessage : UserControl
    {
        #region Constructor

        public UserControlMessage()
        {
            InitializeComponent();
        }

        #endregion
    }
}

/*
 * Code-behind for a message user control; the constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Counting
{
    /// <summary>
    /// Interaction logic for UserControlMessage.xaml
    /// </summary>
    public partial class UserControlMessage : UserControl
    {
        public UserControlMessage()
        {
            InitializeComponent();
        }
    }
}

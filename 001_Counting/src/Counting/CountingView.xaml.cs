/*
 * A composable view whose importing constructor runs the parameterless one to load its markup,
 * then binds the supplied view model as data context.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Logging;

namespace Counting
{
    /// <summary>
    /// Interaction logic for CountingView.xaml
    /// </summary>
    [Export]
    public partial class CountingView : UserControl
    {
        public CountingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used by composition when a view model can be supplied.
        /// </summary>
        [ImportingConstructor]
        public CountingView(CountingViewModel CountingViewModel)
            : this()
        {
            this.DataContext = CountingViewModel;
        }
    }
}

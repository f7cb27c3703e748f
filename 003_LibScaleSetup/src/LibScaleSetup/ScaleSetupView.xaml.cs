/*
 * Exports the view for MEF. During composition, MEF supplies the view model through the importing
 * constructor. That constructor first chains to the parameterless one, which loads the XAML, and
 * then sets the view model as DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace LibScaleSetup
{
    /// <summary>
    /// This exported class is a view to the module.
    /// </summary>
    [Export]
    public partial class ScaleSetupView : UserControl
    {
        #region Constructors

        /// <summary>
        /// This is the default constructor. It is only called in IDE context.
        /// </summary>
        public ScaleSetupView()
        {
            // Builds the grid and label from the XAML; the importing constructor relies on this
            // through this().
            InitializeComponent();
        }

        /// <summary>
        /// This constructor will be called by MEF composition. The ViewModel object will
        /// be imported by MEF automatically.
        /// </summary>
        /// <param name="scaleSetupViewModel">ScaleSetupViewModel</param>
        [ImportingConstructor]
        public ScaleSetupView(ScaleSetupViewModel scaleSetupViewModel) : this()
        {
            DataContext = scaleSetupViewModel;
        }

        #endregion
    }
}

/*
 * Whenever the attached element changes size, scrolls the bound MetaDataGrid so that its most
 * recently selected row is visible again. The grid sets ActivceRow in its row Selected handler;
 * this behavior only reads it.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary> Performs ScrollIntoView on trigger </summary>
    internal class ScrollRowIntoViewBehavior : Behavior<FrameworkElement>
    {
        #region Public Fields

        public static readonly DependencyProperty MetaDataGridProperty = DependencyProperty.Register(
            "MetaDataGrid",
            typeof(MetaDataGrid), typeof(ScrollRowIntoViewBehavior),
            new FrameworkPropertyMetadata());

        #endregion

        #region Public Properties

        public MetaDataGrid MetaDataGrid
        {
            get { return (MetaDataGrid)GetValue(MetaDataGridProperty); }
            set { SetValue(MetaDataGridProperty, value); }
        } 
        #endregion

        #region Protected Methods

        protected override void OnAttached()
        {
            base.OnAttached();

            // Paired with the removal in OnDetaching so a detached element's resizes no longer
            // scroll the grid.
            AssociatedObject.SizeChanged += this.ElementSizeChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SizeChanged -= this.ElementSizeChanged;

            base.OnDetaching();
        }

        #endregion

        #region Private Methods

        private void ElementSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Nothing happens until a grid is bound and one of its rows has been selected at least
            // once.
            if (this.MetaDataGrid != null && this.MetaDataGrid.ActivceRow != null)
            {
                this.MetaDataGrid.ScrollIntoView(this.MetaDataGrid.ActivceRow.Item);
            }
        }

        #endregion
    }
}

/*
 * Holds one custom color entry and whether it is selected, and tells bound views about changes
 * through INotifyPropertyChanged. Both setters store the new value and then pass the sender, the
 * property as an expression, and the PropertyChanged delegate to a shared helper that raises the
 * event.
 */
using Ixtera.GARVEREN.Extensions;
using System.ComponentModel;
using System.Linq.Expressions;
using ObservableProperty = Ixtera.GARVEREN.Extensions.PropertyHelper;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents custom color.
    /// </summary>
    public class CustomColor : INotifyPropertyChanged
    {
        #region Private Fields
        private Color color;
        private bool isSelected;

        #endregion

        #region  Public Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Properties
        
        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public Color Color
        {
            get => color;
            // The setter raises the change notification on every assignment, even when the new
            // color equals the stored one.
            set
            {
                color = value;
                ObservableProperty.RaisePropertyChanged(this, () => Color, PropertyChanged);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating selection state.
        /// </summary>
        /// <value>
        ///  The selection state.
        /// </value>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // As with Color, assigning the same selection state again still raises a
                // notification.
                isSelected = value;
                ObservableProperty.RaisePropertyChanged(this, () => IsSelected, PropertyChanged);
            }
        }
        #endregion
    }
}

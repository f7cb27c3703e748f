/*
 * Event data naming the property whose value changed; the name is fixed at construction.
 */
using System;

namespace Ixtera.GARVEREN.Notification
{
    /// <summary>
    /// Representation of Event Data
    /// </summary>
    public class DataChangedEventArgs : EventArgs
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataChangedEventArgs" /> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public DataChangedEventArgs(string propertyName)
        {
            // Stored as given, with no check that it is non-null or names a real property.
            this.PropertyName = propertyName;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName { get; }
        #endregion
    }
}

/*
 * Event data carrying the errors before and after a validation change as two IError sequences, so
 * a handler can compare them to find added or removed errors. Both are stored as passed and
 * neither is checked for null.
 */
using System;
using System.Collections.Generic;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.Notification
{
    #region Using Directives

    #endregion

    /// <summary>
    ///     Representation of ErrorsChangedEventArgs
    /// </summary>
    public class ErrorsChangedEventArgs : EventArgs
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ErrorsChangedEventArgs" /> class.
        /// </summary>
        /// <param name="oldErrors">The old errors.</param>
        /// <param name="newErrors">The new errors.</param>
        public ErrorsChangedEventArgs(IEnumerable<IError> oldErrors, IEnumerable<IError> newErrors)
        {
            // The references are kept without copying, so a lazy sequence is evaluated again each
            // time a handler enumerates it.
            this.OldErrors = oldErrors;
            this.NewErrors = newErrors;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets the new errors.
        /// </summary>
        public IEnumerable<IError> NewErrors { get; }

        /// <summary>
        ///     Gets the old errors.
        /// </summary>
        public IEnumerable<IError> OldErrors { get; }

        #endregion
    }
}

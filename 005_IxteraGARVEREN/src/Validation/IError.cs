using System;

namespace Ixtera.GARVEREN.Validation
{
    /// <summary>
    /// Represents a validation error with composition suport
    /// </summary>
    public interface IError
    {
        /// <summary>
        /// Returns the ID of the error
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Returns the sourceID
        /// </summary>
        int? GetSourceId();

        /// <summary>
        /// Returns the error in raw text format
        /// </summary>
        string ErrorText { get; }
    }
}

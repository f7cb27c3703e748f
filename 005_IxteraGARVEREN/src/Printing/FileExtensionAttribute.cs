/*
 * Tags a field, such as a DocumentFormat value, with a file extension string that
 * DocumentFormatExtensions reads back. AllowMultiple lets one field carry several extensions, but
 * GetFileExtensions reads only the first one per field.
 */
using System;

namespace Ixtera.GARVEREN.Printing
{
    #region Using Directives

    #endregion

    /// <summary>
    ///     Extension attribute - extension
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FileExtensionAttribute : Attribute
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="FileExtensionAttribute" /> class.
        /// </summary>
        /// <param name="extension">The extension.</param>
        public FileExtensionAttribute(string extension)
        {
            // Stored as given, with no check for null, empty or a leading dot.
            Extension = extension;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     The extension
        /// </summary>
        public string Extension { get; }

        #endregion
    }
}

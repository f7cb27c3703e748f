/*
 * Reads metadata attached to DocumentFormat values by reflection. The single-value methods pass
 * GetAttributeValue a selector lambda, and the lambda's parameter type picks which attribute is
 * read: the description or the file extension. GetFileExtensions ignores the value it is called on
 * and walks every public static member of the enum type, which for an enum are its named values,
 * collecting one extension per member.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Printing
{
    #region Using Directives

    #endregion

    /// <summary>
    ///     Contains extensions for <see cref="DocumentFormat" />
    /// </summary>
    public static class DocumentFormatExtensions
    {
        #region Public Methods

        /// <summary>
        ///     Gets the description of a value in DocumentFormat
        /// </summary>
        /// <param name="documentFormat">Instance of <see cref="DocumentFormat" /></param>
        /// <returns>the description of DocumentFormat</returns>
        public static string GetDescription(this DocumentFormat documentFormat)
        {
            return documentFormat.GetAttributeValue((DescriptionAttribute x) => x.Description);
        }

        /// <summary>
        ///     Gets the extension of a value in DocumentFormat
        /// </summary>
        /// <param name="documentFormat">Instance of <see cref="DocumentFormat" /></param>
        /// <returns>the extension of DocumentFormat</returns>
        public static string GetFileExtension(this DocumentFormat documentFormat)
        {
            return documentFormat.GetAttributeValue((FileExtensionAttribute x) => x.Extension);
        }

        /// <summary>
        ///     Gets the extensions regarding to a value in DocumentFormat
        /// </summary>
        /// <param name="documentFormat">Instance of <see cref="DocumentFormat" /></param>
        /// <returns></returns>
        public static IEnumerable<string> GetFileExtensions(this DocumentFormat documentFormat)
        {
            IEnumerable<MemberInfo> memberInfos = documentFormat.GetType().GetMembers(BindingFlags.Static | BindingFlags.Public);

            // Every public static member must carry at least one FileExtensionAttribute, or
            // indexing [0] throws IndexOutOfRangeException; only the first attribute on each
            // member is taken.
            var extensions = memberInfos.Select(a => a.GetCustomAttributes(typeof(FileExtensionAttribute), false)[0]);

            // Both Selects are deferred, so the attribute reads and any exception happen when the
            // caller enumerates the result, not when this method returns.
            return extensions.Select(a => ((FileExtensionAttribute)a).Extension);
        }

        #endregion
    }
}

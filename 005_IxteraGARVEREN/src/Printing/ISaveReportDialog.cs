/*
 * Contract for a dialog in which the user picks a file name and format for saving a report. The
 * caller sets DefaultExtension and Filter, calls Show, and then reads FileName and DocumentFormat,
 * which have no setters. DocumentFormat is nullable, so callers must handle the case where it
 * holds no format.
 */
using System;

namespace Ixtera.GARVEREN.Printing
{
    /// <summary>
    /// Dialog used for choosing a report filename.
    /// </summary>
    public interface ISaveReportDialog
    {
        string DefaultExtension 
        {
            get;
            set;
        }

        /// <summary>
        /// The report's document format.
        /// </summary>
        Nullable<DocumentFormat> DocumentFormat
        {
            get;
        }

        /// <summary>
        /// The selected report's filename.
        /// </summary>
        string FileName
        {
            get;
        }

        string Filter 
        {
            get;
            set;
        }

        string GetFilterPattern(DocumentFormat documentFormat);

        /// <summary>
        /// Shows the report's save dialog to the user.
        /// </summary>
        Nullable<bool> Show();
    }
}

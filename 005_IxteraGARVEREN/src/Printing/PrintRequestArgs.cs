/*
 * Describes one report print job: the RDLC report location and its subreports, a master table with
 * named detail tables, a target, and an optional output format. The class is serializable, but the
 * ProcessingCompleted callback is excluded from serialization, so a deserialized request arrives
 * with no handler attached. ProcessingCompletedEventArgs carries a PrintResult fixed at
 * construction, which is PrintResult.Ok when none is given.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Ixtera.GARVEREN.Printing
{
    #region Using Directives

    #endregion

    /// <summary>
    ///     Properties that is stored as PrintRequest
    /// </summary>
    [Serializable]
    public sealed class PrintRequestArgs
    {
        #region Fields

        /// <summary>
        ///     Handler called when processing is completed.
        /// </summary>
        [NonSerialized]
        public ProcessingCompletedEventHandler ProcessingCompleted;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PrintRequestArgs" /> class.
        /// </summary>
        public PrintRequestArgs()
        {
            // Both dictionaries start empty, so callers can add entries without a null check; the
            // public setters can still replace them with null.
            this.RdlcSubreports = new Dictionary<Uri, string>();
            this.DetailDataTables = new Dictionary<string, DataTable>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the detail data tables.
        /// </summary>
        /// <value>The detail data tables.</value>
        public Dictionary<string, DataTable> DetailDataTables { get; set; }

        /// <summary>
        ///     Gets or sets the document format.
        /// </summary>
        public DocumentFormat? DocumentFormat { get; set; }

        /// <summary>
        ///     Gets or sets the master data table.
        /// </summary>
        public DataTable MasterDataTable { get; set; }

        /// <summary>
        ///     Gets or sets the RDLC address.
        /// </summary>
        public Uri RdlcAddress { get; set; }

        /// <summary>
        ///     Gets or sets the RDLC sub-reports.
        /// </summary>
        public Dictionary<Uri, string> RdlcSubreports { get; set; }

        /// <summary>
        ///     Gets or sets the target.
        /// </summary>
        public string Target { get; set; }

        #endregion
    }

    /// <summary>
    ///     Event Args of Processing Completed
    /// </summary>
    public class ProcessingCompletedEventArgs : EventArgs
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProcessingCompletedEventArgs" /> class.
        /// </summary>
        public ProcessingCompletedEventArgs()
            : this(PrintResult.Ok)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProcessingCompletedEventArgs" /> class.
        /// </summary>
        /// <param name="result">The result.</param>
        public ProcessingCompletedEventArgs(PrintResult result)
        {
            // No setter exists, so the result cannot change after construction.
            this.PrintResult = result;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets the print result.
        /// </summary>
        public PrintResult PrintResult { get; }

        #endregion
    }
}

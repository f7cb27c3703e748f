/*
 * Both show methods take FileDialogArgs and return a bool, one for opening and one for saving. The
 * chosen paths are not returned by those calls. They are exposed through the FileName and
 * FileNames getters, which hold a single path and a sequence of paths.
 */
namespace Ixtera.GARVEREN.Dialogs {
    using System;
    using System.Collections.Generic;


    public interface IFileDialog {
        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        string FileName { get; }

        /// <summary>
        /// Gets the file names.
        /// </summary>
        /// <value>
        /// The file names.
        /// </value>
        IEnumerable<String> FileNames { get; }

        /// <summary>
        /// Shows the open dialog.
        /// </summary>
        /// <returns></returns>
        bool ShowOpenFileDialog(FileDialogArgs fileDialogArgs);

        /// <summary>
        /// Shows the save dialog.
        /// </summary>
        /// <returns></returns>
        bool ShowSaveFileDialog(FileDialogArgs fileDialogArgs);
    }
}

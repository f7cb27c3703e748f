using System.Collections.Generic;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Common file dialog interface
    /// </summary>
    public interface IFileDialog
    {
        /// <summary>
        /// Gets the selected file name.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Gets the selected file names.
        /// </summary>
        IEnumerable<string> FileNames { get; }

        /// <summary>
        /// Shows the file open dialog.
        /// </summary>
        /// <param name="fileDialogArgs">The file dialog args.</param>
        bool ShowOpenFileDialog(FileDialogArgs fileDialogArgs);

        /// <summary>
        /// Shows the save file dialog.
        /// </summary>
        /// <param name="fileDialogArgs">The file dialog args.</param>
        bool ShowSaveFileDialog(FileDialogArgs fileDialogArgs);
    }
}

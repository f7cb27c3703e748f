/*
 * Wraps the Microsoft.Win32 open and save dialogs behind IFileDialog and exports the wrapper
 * through MEF. The NonShared policy gives each import its own instance, so one consumer's results
 * never show up in another's. Both Show methods clear the previous result, build the platform
 * dialog, and copy the shared options in through SetArgs. ShowDialog then copies the selection
 * back only when the user confirms. Callers read FileName and FileNames after a true return.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Win32;

namespace Ixtera.GARVEREN.Controls
{
    [Export(typeof(IFileDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FileDialog : IFileDialog
    {
        public string FileName
        {
            get;
            private set;
        }

        public IEnumerable<string> FileNames
        {
            get;
            private set;
        }

        public bool ShowOpenFileDialog(FileDialogArgs fileDialogArgs)
        {
            // Clearing first means a cancelled dialog leaves empty results rather than the
            // previous call's selection.
            this.FileName = string.Empty;
            this.FileNames = new string[0];
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Only the open dialog takes MultiSelect, so SetArgs handles just the options that
            // both dialog types share.
            openFileDialog.Multiselect = fileDialogArgs.MultiSelect;
            this.SetArgs(openFileDialog, fileDialogArgs);

            return ShowDialog(openFileDialog);
        }

        public bool ShowSaveFileDialog(FileDialogArgs fileDialogArgs)
        {
            this.FileName = string.Empty;
            this.FileNames = new string[0];
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            this.SetArgs(saveFileDialog, fileDialogArgs);

            return ShowDialog(saveFileDialog);
        }

        private void SetArgs(Microsoft.Win32.FileDialog fileDialog, FileDialogArgs fileDialogArgs)
        {
            fileDialog.AddExtension = fileDialogArgs.AddExtension;
            fileDialog.DefaultExt = fileDialogArgs.DefaultExtension;
            fileDialog.Filter = fileDialogArgs.Filter;

            // The dialog's own default is kept unless a non-empty value is given. The same holds
            // for the file name below.
            if (!string.IsNullOrEmpty(fileDialogArgs.InitialDirectory))
                fileDialog.InitialDirectory = fileDialogArgs.InitialDirectory;

            if (!string.IsNullOrEmpty(fileDialogArgs.DefaultFileName))
                fileDialog.FileName = fileDialogArgs.DefaultFileName;
        }

        private bool ShowDialog(Microsoft.Win32.FileDialog fileDialog)
        {
            var dialogResult = fileDialog.ShowDialog();

            // The properties change only on confirmation. With a single selection, FileNames holds
            // just that one name.
            if (dialogResult.Value)
            {
                this.FileName = fileDialog.FileName;
                this.FileNames = fileDialog.FileNames;
            }

            return dialogResult.Value;
        }
    }
}

/*
 * Drives the wizard's final page. When the engine reports that apply has finished, it gathers log
 * files, turns the status code into an error title and message, or checks for leftover files after
 * a successful uninstall, and then marks the page initialized. The exit buttons come from a
 * per-install-type map that is read when the page activates. The log files can be opened one at a
 * time or saved together as a zip package.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Win32;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Finish
{
    internal class FinishPageViewModel : BaseSaintPageViewModel
    {
        /// <summary>
        /// HRESULT for access denied. It is written unchecked because 0x80070005 exceeds
        /// int.MaxValue and is only representable as a negative int.
        /// </summary>
        private const int AccessDenied = unchecked((int) (0x80070005));

        private readonly ICollection<string> customLogFiles;
        private string errorMessage;
        private IList<LogFile> logFiles;
        private readonly FinishType finishType;
        /// <summary>
        /// Exit buttons keyed by install type. An install type missing from the map yields no
        /// buttons.
        /// </summary>
        private readonly IDictionary<InstallType, IList<ExitActionViewModel>> exitActionViewModels;
        private string informationMessage;
        private bool hasInformation;
        private string errorTitle;
        /// <summary>
        /// Set in the finally block of OnApplyComplete, so it becomes true even when classifying
        /// the result throws.
        /// </summary>
        private bool isInitialized;

        public FinishPageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, FinishType finishType, IDictionary<InstallType, IList<ExitActionViewModel>> exitActionViewModels,
            string completeMessage, ICollection<string> customLogFiles)
            : base(wizard, bootstrapper)
        {
            this.finishType = finishType;
            this.exitActionViewModels = exitActionViewModels;
            CompleteMessage = completeMessage;
            informationMessage = "";
            hasInformation = false;
            this.customLogFiles = customLogFiles;
            SaveLogsCommand = new DelegateCommand(ExecuteSaveLogsCommand);
        }

        protected override void OnActivate()
        {
            // Reads the bootstrapper's current install type at activation time, so the shown
            // buttons follow the type chosen earlier in the wizard.
            IList<ExitActionViewModel> exitActions = exitActionViewModels.ContainsKey(Bootstrapper.CurrentInstallType)
                ? exitActionViewModels[Bootstrapper.CurrentInstallType]
                : new List<ExitActionViewModel>();

            ExitActionViewModels = new ObservableCollection<ExitActionViewModel>(exitActions);
        }

        /// <summary>
        /// Logs are refreshed before anything else, so the log list is populated even when error
        /// handling throws.
        /// </summary>
        protected override void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            try
            {
                RefreshLogFiles();
                // Access denied is tested before the generic non-zero case, so it gets the
                // dedicated insufficient-rights text instead of the per-operation failure title.
                if (e.Status == AccessDenied)
                {
                    ErrorTitle = Resources.Resources.InsufficientRightsTitle;
                    ErrorMessage = Resources.Resources.InsufficientRightsMessage;
                }
                else if (e.Status != 0)
                {
                    switch (finishType)
                    {
                        case FinishType.Install:
                            ErrorTitle = Resources.Resources.InstallationFailed;
                            break;
                        case FinishType.Uninstall:
                            ErrorTitle = Resources.Resources.UninstallationFailed;
                            break;
                        case FinishType.Upgrade:
                            ErrorTitle = Resources.Resources.UpgradeFailed;
                            break;
                        default:
                            // Reached only for a FinishType outside the three handled values;
                            // IsInitialized is still set by the finally block.
                            throw new ArgumentOutOfRangeException();
                    }
                    ErrorMessage = ErrorMessageFactory.GetErrorMessage(e.Status);

                    // The log keeps both the friendly message and the raw status in hex, with the
                    // Win32Exception text for that code.
                    Bootstrapper.Engine.Log(LogLevel.Error,
                        $"There was an error when applying: {ErrorMessage}{Environment.NewLine}" +
                        $"Raw error message ({e.Status:x}): {new Win32Exception(e.Status).Message}");
                }
                else if (finishType == FinishType.Uninstall)
                {
                    DetectRemainingFiles();
                }
            }
            finally
            {
                IsInitialized = true;
            }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
            set
            {
                isInitialized = value;
                RaisePropertyChanged("IsInitialized");
            }
        }

        private void DetectRemainingFiles()
        {
            string path = Bootstrapper.Engine.StringVariables["InstallFolder"];
            // Skips a missing folder and a folder that is a drive root. For example, "C:\" equals
            // its own root, so it would never be reported as leftover.
            if (Directory.Exists(path) && !string.Equals(path, Directory.GetDirectoryRoot(path), StringComparison.OrdinalIgnoreCase))
            {
                var builder = new StringBuilder();
                // A folder with any file or subfolder reports remaining files; an empty folder
                // only reports the remaining directory. The path is appended on the next line.
                builder.AppendLine(Directory.EnumerateFileSystemEntries(path).Any()
                    ? Resources.Resources.RemainingFilesDetected
                    : Resources.Resources.RemainingDirectoryDetected);
                builder.Append(path);
                InformationMessage = builder.ToString();
                HasInformation = true;
            }
        }

        /// <summary>
        /// Rebuilds LogFiles from the bundle log's folder and from each custom pattern. For
        /// example, a bundle log "C:\Temp\Setup.log" yields the search "Setup*.log" in C:\Temp,
        /// which also matches package logs that share that prefix.
        /// </summary>
        private void RefreshLogFiles()
        {
            string logFile = Bootstrapper.Engine.StringVariables["WixBundleLog"];
            string logFileFolder = Path.GetDirectoryName(logFile);
            string logFileWildcardName = Path.GetFileNameWithoutExtension(logFile);
            if (!string.IsNullOrEmpty(logFileFolder) && Directory.Exists(logFileFolder))
            {
                LogFiles = Directory.GetFiles(logFileFolder, logFileWildcardName + "*.log").Select(it => new LogFile(it)).ToList();
            }
            else
            {
                LogFiles = new List<LogFile>();
            }
            // Each custom entry is expanded by FormatString, and its file-name part is used as the
            // search pattern in its folder. An entry without a folder or file name, or pointing at
            // a missing folder, is skipped silently.
            foreach (string customLogFile in customLogFiles)
            {
                string fullCustomLogFile = Bootstrapper.Engine.FormatString(customLogFile);
                string customLogFolder = Path.GetDirectoryName(fullCustomLogFile);
                string customLogName = Path.GetFileName(fullCustomLogFile);
                if (!string.IsNullOrEmpty(customLogFolder) && !string.IsNullOrEmpty(customLogName) && Directory.Exists(customLogFolder))
                {
                    // Appends to the existing list by building a new one, so the LogFiles property
                    // change is raised once per matching custom entry.
                    LogFiles = LogFiles.Concat(Directory.GetFiles(customLogFolder, customLogName).Select(it => new LogFile(it))).ToList();
                }
            }
        }

        public IList<LogFile> LogFiles
        {
            get { return logFiles; }
            private set
            {
                logFiles = value;
                RaisePropertyChanged("LogFiles");
            }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            private set
            {
                errorMessage = value;
                RaisePropertyChanged("ErrorMessage");
            }
        }

        public string ErrorTitle
        {
            get { return errorTitle; }
            private set
            {
                errorTitle = value;
                RaisePropertyChanged("ErrorTitle");
            }
        }

        public string CompleteMessage { get; }

        public string InformationMessage
        {
            get { return informationMessage; }
            private set
            {
                informationMessage = value;
                RaisePropertyChanged("InformationMessage");
            }
        }

        public bool HasInformation
        {
            get { return hasInformation; }
            private set
            {
                hasInformation = value;
                RaisePropertyChanged("HasInformation");
            }
        }

        public DelegateCommand SaveLogsCommand { get; }

        /// <summary>
        /// The saved zip is only written when the dialog returns true; a cancelled dialog does
        /// nothing.
        /// </summary>
        private void ExecuteSaveLogsCommand()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "setupLogs";
            saveFileDialog.DefaultExt = ".zip";
            saveFileDialog.Filter = "Zip File (.zip)|*.zip";

            bool? result = saveFileDialog.ShowDialog();
            if (result == true)
            {
                CreateZipLog(saveFileDialog.FileName);
            }
        }

        private void CopyStream(Stream source, Stream target)
        {
            // Copies in 16 KB chunks until Read returns 0 at the end of the source.
            const int bufSize = 0x4000;
            byte[] buf = new byte[bufSize];
            int bytesRead = 0;
            while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
                target.Write(buf, 0, bytesRead);
        }

        /// <summary>
        /// Builds the archive with System.IO.Packaging, which writes a zip-based package containing
        /// one text/plain part per log. FileMode.Create overwrites an existing file of the same
        /// name.
        /// </summary>
        private void CreateZipLog(string zipFileName)
        {
            try
            {
                using (Package package = Package.Open(zipFileName, FileMode.Create))
                {
                    // Counts how often each file name has already been written, so repeated names
                    // can get a numeric suffix.
                    var itemCounts = new Dictionary<string, int>();
                    foreach (LogFile file in logFiles)
                    {
                        // In case more than one file has the same name, duplicated names will be distinguished by a counter.
                        string name = "/" + file.Name;
                        if (itemCounts.ContainsKey(file.Name))
                        {
                            // The counter is inserted before the last dot. For example, three
                            // files named "msi.log" become "/msi.log", "/msi(1).log" and
                            // "/msi(2).log".
                            name = name.Insert(name.LastIndexOf(".", StringComparison.Ordinal), "(" + itemCounts[file.Name] + ")");
                        }

                        // Part URIs must be escaped, so characters such as spaces in a log name
                        // are percent-encoded before the relative Uri is built.
                        string partUriString = Uri.EscapeUriString(name);
                        PackagePart packagePart = package.CreatePart(new Uri(partUriString, UriKind.Relative), "text/plain", CompressionOption.Maximum);
                        // FileShare.ReadWrite lets the copy read logs that the engine or a package
                        // may still hold open for writing.
                        using (FileStream fileStream = File.Open(file.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            CopyStream(fileStream, packagePart.GetStream());
                        }
                        if (!itemCounts.ContainsKey(file.Name))
                        {
                            itemCounts.Add(file.Name, 1);
                        }
                        else
                        {
                            itemCounts[file.Name]++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Bootstrapper.Engine.Log(LogLevel.Error, $"Could not save the log files: {ex.Message}");
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replaced on each activation by OnActivate.
        /// </summary>
        public ObservableCollection<ExitActionViewModel> ExitActionViewModels { get; set; }

        /// <summary>
        /// Each log entry is itself an ICommand, so the view can bind a click directly to opening
        /// that file. CanExecute reports whether the file still exists.
        /// </summary>
        public class LogFile : ICommand
        {
            public LogFile(string path)
            {
                Path = path;
                Name = System.IO.Path.GetFileName(path);
            }

            public string Name { get; }

            public string Path { get; }

            public void Execute(object parameter)
            {
                // Process.Start with a path starts it through the shell; any returned Process
                // object is disposed immediately without waiting.
                Process.Start(Path)?.Dispose();
            }


            public bool CanExecute(object parameter)
            {
                return File.Exists(Path);
            }

            public event EventHandler CanExecuteChanged;

        }
    }
}

/*
 * Represents one exit choice on the finish page. Its command either runs a supplied callback with
 * the bootstrapper, or, when no callback was given, starts an external program. The program's path
 * and arguments are stored unexpanded and only expanded through the engine's FormatString when the
 * user clicks.
 */
using System;
using System.Diagnostics;
using System.IO;
using Ixtera.SAINT.Wizard;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Finish
{
    internal class ExitActionViewModel : BaseSaintPageViewModel
    {
        /// <summary>
        /// Raw path, which may hold engine variables; FormatString expands it in
        /// ExecuteOpenExternal, not here.
        /// </summary>
        private readonly string pathToExecutedFile;
        private readonly string arguments;

        public ExitActionViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string caption, ExitType exitType, string pathToExecutedFile, string arguments,
            Action<IBootstrapper> action)
            : base(wizard, bootstrapper)
        {
            Caption = caption;
            this.ExitType = exitType;
            Action = action;
            ActionCommand = new DelegateCommand(ExecuteActionCommand);
            this.pathToExecutedFile = pathToExecutedFile;
            this.arguments = arguments;
        }

        public DelegateCommand ActionCommand { get; }

        public string Caption { get; }

        public ExitType ExitType { get; }

        public Action<IBootstrapper> Action { get; }

        private void ExecuteActionCommand()
        {
            // A non-null callback takes precedence, so the path and arguments are only used when
            // no callback was supplied.
            if (Action == null)
            {
                ExecuteOpenExternal();
                return;
            }

            ExecuteAction();
        }

        private void ExecuteAction()
        {
            Action?.Invoke(Bootstrapper);
        }

        private void ExecuteOpenExternal()
        {
            string fullPath = Bootstrapper.Engine.FormatString(pathToExecutedFile);
            string programFiles64 = Environment.GetEnvironmentVariable("ProgramW6432");

            // If the expanded path does not exist, it retries under the 32-bit Program Files
            // folder by plain substring replacement, e.g. "C:\Program Files\App\run.exe" becomes
            // "C:\Program Files (x86)\App\run.exe".
            if (!File.Exists(fullPath) && !string.IsNullOrEmpty(programFiles64))
            {
                fullPath = fullPath.Replace(programFiles64, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
            }

            // With no arguments configured, the process starts with an empty argument string
            // rather than a formatted one.
            string bootstrapperArguments = string.Empty;

            if (!string.IsNullOrEmpty(arguments))
            {
                bootstrapperArguments = Bootstrapper.Engine.FormatString(arguments);
            }

            var psi = new Process {StartInfo = {FileName = fullPath, Arguments = bootstrapperArguments}};

            // A failure to start the program is only logged at error level; nothing is shown to
            // the user or rethrown.
            try
            {
                psi.Start();
            }
            catch (Exception exp)
            {
                Bootstrapper.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Error, string.Format("No default program found to execute '{0}'\r\n{1}.", fullPath, exp));
            }
            finally
            {
                // Disposing releases the Process object's handle; a program that has already
                // started keeps running.
                psi.Dispose();
            }
        }
    }
}

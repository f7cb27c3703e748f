/*
 * Collects the finish page's settings through chained calls and then builds the page. Each exit
 * action is either a file to run with arguments or a delegate given the bootstrapper, and it is
 * filed under every pair of launch type and install type it applies to. Build picks the completion
 * message and the actions whose launch type matches the finish type, groups them by install type,
 * and wraps each action in a view model. Messages left unset fall back to resource texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Finish;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Bootstrapper.Ui.Views;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders {

    public class FinishPageBuilder {
        private string completeMessage;
        /// <summary>
        /// Keyed by launch type and install type; tuples compare by value, so equal pairs find the
        /// same list, and the same action added twice for one pair appears twice.
        /// </summary>
        private readonly IDictionary<Tuple<LaunchType, InstallType>, IList<ExitAction>> exitActions;
        private readonly IList<string> logFiles;
        private string uninstallCompleteMessage;
        private string upgradeCompleteMessage;

        internal FinishPageBuilder() {
            this.exitActions = new Dictionary<Tuple<LaunchType, InstallType>, IList<ExitAction>>();
            this.logFiles = new List<string>();
        }

        /// <summary>
        /// Registers a file to run under one launch type, Install unless given, for the listed
        /// install types or for all of them.
        /// </summary>
        public FinishPageBuilder AddExitAction(string caption, ExitType exitType, string pathToExecutedFile, string arguments = "", LaunchType launchType = LaunchType.Install, params InstallType[] installTypes) {
            this.AddExitActions(new ExitAction(caption, exitType, pathToExecutedFile, arguments), new[] { launchType }, installTypes);
            return this;
        }

        /// <summary>
        /// Same as the file overload above, but for several launch types at once.
        /// </summary>
        public FinishPageBuilder AddExitAction(string caption, ExitType exitType, IEnumerable<LaunchType> launchTypes, string pathToExecutedFile, string arguments = "", params InstallType[] installTypes) {
            this.AddExitActions(new ExitAction(caption, exitType, pathToExecutedFile, arguments), launchTypes, installTypes);
            return this;
        }

        /// <summary>
        /// Worked example: with no install types and launch types Install and Upgrade, the action
        /// is filed under six keys, Install and Upgrade for each of Client, ClientServer and
        /// Server.
        /// </summary>
        private void AddExitActions(ExitAction action, IEnumerable<LaunchType> launchTypes, InstallType[] installTypes) {
            // An empty install type list means the action applies to every install type.
            if (installTypes.Length == 0) {
                installTypes = new[] { InstallType.Client, InstallType.ClientServer, InstallType.Server };
            }

            // Reuses an array as is, materializes any other sequence once, and falls back to
            // Install alone when the sequence is null; an empty sequence registers nothing.
            var launchTypesArr = launchTypes as LaunchType[] ?? launchTypes?.ToArray() ?? new[]{LaunchType.Install};

            foreach (var installType in installTypes) {
                foreach (var launchType in launchTypesArr) {
                    var tp = Tuple.Create(launchType, installType);
                    if (!this.exitActions.ContainsKey(tp)) {
                        this.exitActions.Add(tp, new List<ExitAction>());
                    }
                    this.exitActions[tp].Add(action);
                }
            }
        }

        /// <summary>
        /// Delegate overloads store a callback instead of a path; the callback reaches the view
        /// model unchanged.
        /// </summary>
        public FinishPageBuilder AddExitAction(string caption, ExitType exitType, Action<IBootstrapper> action, LaunchType launchType = LaunchType.Install, params InstallType[] installTypes) {
            this.AddExitActions(new ExitAction(caption, exitType, action), new [] { launchType }, installTypes);
            return this;
        }

        public FinishPageBuilder AddExitAction(string caption, ExitType exitType, Action<IBootstrapper> action, IEnumerable<LaunchType> launchTypes, params InstallType[] installTypes) {
            this.AddExitActions(new ExitAction(caption, exitType, action), launchTypes, installTypes);
            return this;
        }

        /// <summary>
        /// Log files keep their order of addition and are passed to the page as this same list.
        /// </summary>
        public FinishPageBuilder AddLogs(string logFile) {
            this.logFiles.Add(logFile);
            return this;
        }

        /// <summary>
        /// Marked obsolete as an error, so any call fails to compile; the body does nothing.
        /// </summary>
        [Obsolete("Use AddExitActions with launch type!", true)]
        public FinishPageBuilder AddUpgradeExitAction(string caption, ExitType exitType, string pathToExecutedFile, InstallType installType = InstallType.Client, string arguments = "") {
            return this;
        }

        public FinishPageBuilder SetInstallCompleteMessage(string message) {
            this.completeMessage = message;
            return this;
        }

        public FinishPageBuilder SetUninstallCompleteMessage(string message) {
            this.uninstallCompleteMessage = message;
            return this;
        }

        public FinishPageBuilder SetUpgradeCompleteMessage(string message) {
            this.upgradeCompleteMessage = message;
            return this;
        }

        internal FinishPage Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, FinishType finishType) {
            // Defaults are written back into the fields, so later builds reuse them, and a setter
            // called after a build still takes effect.
            if (completeMessage == null) {
                this.completeMessage = Resources.Resources.InstallationStateAppliedInfoText;
            }
            if (this.uninstallCompleteMessage == null) {
                this.uninstallCompleteMessage = Resources.Resources.UninstallationStateAppliedInfoText;
            }
            if (this.upgradeCompleteMessage == null) {
                this.upgradeCompleteMessage = Resources.Resources.UpdateStateAppliedInfoText;
            }

            // Any finish type not listed below leaves an empty message and no exit actions.
            string message = "";
            IDictionary<InstallType, IList<ExitAction>> actions = new Dictionary<InstallType, IList<ExitAction>>();
            switch (finishType) {
                case FinishType.Uninstall:
                    actions = this.CreateDictionary(this.exitActions, LaunchType.Uninstall);
                    message = this.uninstallCompleteMessage;
                    break;
                case FinishType.Upgrade:
                    actions = this.CreateDictionary(this.exitActions, LaunchType.Upgrade);
                    message = this.upgradeCompleteMessage;
                    break;
                case FinishType.Install:
                    actions = this.CreateDictionary(this.exitActions, LaunchType.Install);
                    message = this.completeMessage;
                    break;
            }

            // Each build makes new exit action view models; delegate actions carry a null path and
            // arguments, and file actions carry a null delegate.
            var viewModel = new FinishPageViewModel(wizard, bootstrapper, finishType, actions
                .ToDictionary(x => x.Key,
                x => (IList<ExitActionViewModel>)x.Value.Select(y => new ExitActionViewModel(wizard, bootstrapper, y.Caption, y.ExitType, y.PathToExecutedFile, y.Arguments, y.Action))
                .ToList()),
                message, this.logFiles);
            return new FinishPage {
                DataContext = viewModel
            };
        }

        /// <summary>
        /// Keeps the entries of one launch type and keys them by install type; each launch and
        /// install pair has a single key, so no install type repeats and ToDictionary cannot
        /// collide.
        /// </summary>
        private IDictionary<InstallType, IList<ExitAction>> CreateDictionary(IDictionary<Tuple<LaunchType, InstallType>, IList<ExitAction>> source, LaunchType type) {
            return source.Where(it => it.Key.Item1 == type)
                .ToDictionary(it => it.Key.Item2, it => it.Value);
        }

        /// <summary>
        /// Value type for one exit action; only one constructor's members are filled, and the
        /// others stay null.
        /// </summary>
        private struct ExitAction {
            public ExitAction(string caption, ExitType exitType, string pathToExecutedFile, string arguments) {
                this.Caption = caption;
                this.ExitType = exitType;
                this.PathToExecutedFile = pathToExecutedFile;
                this.Arguments = arguments;
                this.Action = null;
            }

            public ExitAction(string caption, ExitType exitType, Action<IBootstrapper> action) {
                this.Caption = caption;
                this.ExitType = exitType;
                this.Action = action;
                this.PathToExecutedFile = null;
                this.Arguments = null;
            }

            public string Caption { get; }
            public ExitType ExitType { get; }
            public Action<IBootstrapper> Action { get; }
            public string PathToExecutedFile { get; }
            public string Arguments { get; }
        }
    }
}

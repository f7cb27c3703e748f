/*
 * Wraps the engine's string, numeric and version variables in change-tracking EngineVariables. It
 * exposes the live variables and read-only views of the values they had before the setup's first
 * change. Only string variables feed the changed-name lists, which MarkHidden splits into plain
 * and hidden names. Both lists are computed on every read, so a name can be marked hidden before
 * or after it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    /// <summary>
    /// Gives the setup the engine's variables and keeps which of them it changed and which are hidden (passwords).
    /// </summary>
    internal class BootstrapperVariablesProvider : IChangedVariablesProvider
    {
        private readonly EngineVariables<string> stringVariables;
        private readonly EngineVariables<long> numericVariables;
        private readonly EngineVariables<Version> versionVariables;
        /// <summary>
        /// A set, so marking the same name twice has no further effect.
        /// </summary>
        private readonly HashSet<string> hiddenNames = new HashSet<string>();

        public BootstrapperVariablesProvider(BootstrapperApplication application)
        {
            stringVariables = new EngineVariables<string>(application.Engine.StringVariables);
            numericVariables = new EngineVariables<long>(application.Engine.NumericVariables);
            versionVariables = new EngineVariables<Version>(application.Engine.VersionVariables);
            // The default views read the same trackers that the live properties write to.
            DefaultStringVariables = new DefaultVariables<string>(stringVariables);
            DefaultNumericVariables = new DefaultVariables<long>(numericVariables);
            DefaultVersionVariables = new DefaultVariables<Version>(versionVariables);
        }

        public IVariables<long> NumericVariables => numericVariables;

        public IVariables<string> StringVariables => stringVariables;

        public IVariables<Version> VersionVariables => versionVariables;

        public IReadOnlyVariables<long> DefaultNumericVariables { get; }

        public IReadOnlyVariables<string> DefaultStringVariables { get; }

        public IReadOnlyVariables<Version> DefaultVersionVariables { get; }

        /// <summary>
        /// ToList takes a snapshot in the order in which names were first changed.
        /// </summary>
        public IEnumerable<string> ChangedVariableNames => stringVariables.ChangedNames.Where(name => !hiddenNames.Contains(name)).ToList();

        /// <summary>
        /// The complement of ChangedVariableNames, so each changed string name appears in exactly
        /// one of the two lists.
        /// </summary>
        public IEnumerable<string> ChangedHiddenVariableNames => stringVariables.ChangedNames.Where(hiddenNames.Contains).ToList();

        public void MarkHidden(string name)
        {
            hiddenNames.Add(name);
        }
    }
}

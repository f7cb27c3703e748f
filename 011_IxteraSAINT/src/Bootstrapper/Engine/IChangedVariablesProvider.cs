/*
 * Variables provider that lists changed names, with names passed to MarkHidden reported through
 * ChangedHiddenVariableNames.
 */
using System.Collections.Generic;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    internal interface IChangedVariablesProvider : IVariablesProvider
    {
        void MarkHidden(string name);

        IEnumerable<string> ChangedVariableNames { get; }

        IEnumerable<string> ChangedHiddenVariableNames { get; }
    }
}

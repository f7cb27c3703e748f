/*
 * Variable store that lists changed names; ForceChange takes a name to count as changed.
 */
using System.Collections.Generic;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    internal interface IChangeableVariables<T> : IVariables<T>, IReadOnlyVariables<T>
    {
        IEnumerable<string> ChangedNames { get; }

        void ForceChange(string name);
    }
}

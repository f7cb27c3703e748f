/*
 * Groups variable stores for long, string and Version values. Each writable store has a read-only
 * Default store of the same element type.
 */
using System;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    public interface IVariablesProvider
    {
        IVariables<long> NumericVariables { get; }

        IVariables<string> StringVariables { get; }

        IVariables<Version> VersionVariables { get; }

        IReadOnlyVariables<long> DefaultNumericVariables { get; }

        IReadOnlyVariables<string> DefaultStringVariables { get; }

        IReadOnlyVariables<Version> DefaultVersionVariables { get; }
    }
}

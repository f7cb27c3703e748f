/*
 * Read-only view over an EngineVariables provider that answers every lookup with the variable's
 * default from GetDefault, not its current value, while Contains asks the provider directly.
 */
using System;
using System.Linq;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    /// <summary>
    /// Provides only default variables.
    /// </summary>
    sealed class DefaultVariables<T> : IReadOnlyVariables<T>
    {
        private readonly EngineVariables<T> provider;

        public DefaultVariables(EngineVariables<T> provider)
        {
            this.provider = provider;
        }

        public bool Contains(string name)
        {
            return provider.Contains(name);
        }

        public T this[string name]
        {
            get { return provider.GetDefault(name); }
        }
    }
}

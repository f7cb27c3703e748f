/*
 * Wraps one typed engine variable collection. It remembers each name's value before the setup's
 * first write and which names that write really changed.
 */
using System.Collections.Generic;

namespace Ixtera.SAINT.Bootstrapper.Engine
{
    /// <summary>
    /// One kind of Burn's variables (string, numeric or version), recording which of them the
    /// setup changed and the value each had before its first change.
    /// </summary>
    internal sealed class EngineVariables<T> : IChangeableVariables<T>
    {
        private readonly Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine.Variables<T> variables;
        private readonly IDictionary<string, T> defaults = new Dictionary<string, T>();
        private readonly ICollection<string> changedNames = new List<string>();

        public EngineVariables(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine.Variables<T> variables)
        {
            this.variables = variables;
        }

        public IEnumerable<string> ChangedNames => changedNames;

        public T this[string name]
        {
            // A name the engine lacks reads as default(T): null for string and Version, 0 for
            // long.
            get { return variables.Contains(name) ? variables[name] : default(T); }
            set
            {
                var current = this[name];
                // Only the first write records a default: writing "A"→"B"→"C" keeps "A" as the
                // default.
                if (!defaults.ContainsKey(name))
                {
                    defaults[name] = current;
                }

                // Writing the current value marks nothing. The value is still written, and writing
                // back the original does not unmark the name.
                if (!Equals(current, value))
                {
                    ForceChange(name);
                }

                variables[name] = value;
            }
        }

        public bool Contains(string name)
        {
            return variables.Contains(name);
        }

        public void ForceChange(string name)
        {
            // A list with a check keeps first-change order without duplicates; the lookup is
            // linear.
            if (!changedNames.Contains(name))
            {
                changedNames.Add(name);
            }
        }

        public T GetDefault(string name)
        {
            // A name never written reads its current value as its default.
            return defaults.TryGetValue(name, out var value) ? value : this[name];
        }
    }
}

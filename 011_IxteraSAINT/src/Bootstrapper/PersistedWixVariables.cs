/*
 * Holds a list of named variable values and writes them back into a bootstrapper engine's string
 * variables, decrypting the entries flagged as encrypted.
 */
using System.Collections.Generic;
using Ixtera.SAINT.Bootstrapper.Engine;

namespace Ixtera.SAINT.Bootstrapper
{
    public class PersistedWixVariables
    {
        public PersistedWixVariables()
        {
            WixVariables = new List<WixVariable>();
        }

        public List<WixVariable> WixVariables { get; set; }

        public void AddWixVariable(string name, string value, bool encrypt)
        {
            WixVariables.Add(new WixVariable(name, value, encrypt));
        }

        /// <summary>
        /// For encrypted entries, the name is marked hidden when the engine implements
        /// IChangedVariablesProvider. ForceChange is called on the collection before each
        /// assignment when it supports IChangeableVariables&lt;string&gt;.
        /// </summary>
        public void Restore(IBootstrapper bootstrapper)
        {
            var hiddenVariablesProvider = bootstrapper.Engine as IChangedVariablesProvider;
            foreach (var variable in WixVariables)
            {
                var variableValue = variable.IsEncrypt ? Crypting.Decrypt(variable.Value) : variable.Value;

                if (variable.IsEncrypt)
                {
                    hiddenVariablesProvider?.MarkHidden(variable.VariableName);
                }

                (bootstrapper.Engine.StringVariables as IChangeableVariables<string>)?.ForceChange(variable.VariableName);
                bootstrapper.Engine.StringVariables[variable.VariableName] = variableValue;
            }
        }
    }
}

/*
 * Supplies the module's translation strings and its incoming and outgoing message names. Each
 * getter builds a new empty collection on every call. A caller can therefore change the result
 * without affecting later calls, and always gets zero entries.
 */
using System.Collections.Generic;

namespace LibScaleSetup.Config
{
    /// <summary>
    /// This exported class is a kind of anchor point of exported view config class.
    /// Some of its member will be filled including messages and language strings.
    /// </summary>
    public class ScaleSetupConfig
    {
        #region Methods

        /// <summary>
        /// This method has all properties of multilanguage application language strings needed.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetLanguageStrings()
        {
            // When entries are added with Add, each key must be unique, or Dictionary throws
            // ArgumentException.
            var languageAppStrings = new Dictionary<string, string>();
            return languageAppStrings;
        }

        /// <summary>This method has all incoming messages of this application needed.</summary>
        /// <returns></returns>
        public IEnumerable<string> GetIncomingMessages()
        {
            // A List backs the result, but callers see it only as an IEnumerable sequence.
            var incomingMessages = new List<string>();
            return incomingMessages;
        }

        /// <summary>This method has all outgoing messages of this application needed.</summary>
        /// <returns></returns>
        public IEnumerable<string> GetOutgoingMessages()
        {
            // A new list on each call, so outgoing and incoming results never share an instance.
            var outgoingMessages = new List<string>();
            return outgoingMessages;
        }

        #endregion
    }
}

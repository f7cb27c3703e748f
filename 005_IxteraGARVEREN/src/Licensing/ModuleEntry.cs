/*
 * Serializable record of a module's name and whether it is deactivated.
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Serializable]
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class ModuleEntry
    {
        #region Properties
        public bool Deactivated { get; set; }

        /// <summary>
        /// Misspelt alias that reads and writes the same Deactivated value, so both names always
        /// agree.
        /// </summary>
        [Obsolete("Use the Deactivated property instead. This will be remove in 3.18!")]
        public bool Deactiveted
        {
            get { return Deactivated; }
            set
            {
                Deactivated = value;
            }
        }


        public string Name { get; set; }

        #endregion
    }
}

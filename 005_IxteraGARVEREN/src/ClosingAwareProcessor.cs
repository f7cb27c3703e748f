/*
 * Collects objects that want notice of shutdown. On Process it calls OnClosing on each one in list
 * order and then empties the list. It is exported through MEF as itself and as
 * IClosingAwareProcessor (one shared instance), and callers register by adding to ClosingAwares.
 */
#region Using

using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Commands;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Interfaces;

#endregion

namespace Ixtera.GARVEREN
{
    [Export]
    [Export(typeof (IClosingAwareProcessor))]
    public class ClosingAwareProcessor : IClosingAwareProcessor
    {
        #region Public Properties

        /// <summary>
        /// Gets the list of Closing Aware objects.
        /// </summary>
        /// <value>The closing aware objects.</value>
        public List<IClosingAware> ClosingAwares
        {
            get { return closingAwares; }
        }

        /// <summary>
        /// Calls the Closing method on all registered objects and clears the list.
        /// </summary>
        public void Process()
        {
            // The lock is taken on the list itself, so additions made through ClosingAwares are
            // serialized with Process only if the caller locks the same list.
            lock (ClosingAwares)
            {
                foreach (var closingAware in closingAwares)
                {
                    // If a Closing call throws, the later objects are skipped and the list is not
                    // cleared. A Closing call that changes the list makes the foreach throw.
                    closingAware.OnClosing();
                }

                ClosingAwares.Clear();
            }
        }
        #endregion

        private readonly List<IClosingAware> closingAwares = new List<IClosingAware>();
    }
}

/*
 * Sets Mouse.OverrideCursor for the lifetime of an instance and restores another cursor on
 * Dispose. Each instance registers itself, with the cursor chosen by the derived GetCursor, in a
 * static dictionary shared by all instances. Disposing removes that entry and applies the cursor
 * of the last remaining entry, or clears the override when no entries remain. With a dispatcher,
 * the cursor change is queued through BeginInvoke; without one, it is applied immediately on the
 * calling thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;

namespace Ixtera.GARVEREN.Notification
{
    #region Using Directives

    #endregion

    /// <summary>
    ///     Changes Cursor
    /// </summary>
    public abstract class DisposableCursor : IDisposable
    {
        #region Static Fields

        /// <summary>
        /// Keys are instances compared with their default equality, so each live instance has at
        /// most one entry.
        /// </summary>
        private static readonly ConcurrentDictionary<DisposableCursor, Cursor> currentDisposableCursors = new ConcurrentDictionary<DisposableCursor, Cursor>();

        private static long cursorSequence;

        #endregion

        #region Fields

        private Dispatcher dispatcher;

        private long creationOrder;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="DisposableCursor" /> class.
        /// </summary>
        /// <param name="dispatcher">Instance of <see cref="Dispatcher" /></param>
        protected DisposableCursor(Dispatcher dispatcher)
        {
            // The dispatcher is stored before the initial cursor is applied, so that change is
            // queued through it.
            this.dispatcher = dispatcher;
            this.creationOrder = Interlocked.Increment(ref cursorSequence);
            Cursor newCursor = this.GetCursor();
            currentDisposableCursors.TryAdd(this, newCursor);
            this.SetMouseCursor(newCursor);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DisposableCursor" /> class.
        /// </summary>
        protected DisposableCursor()
        {
            // GetCursor is a virtual call made from the base constructor, so the body of a derived
            // constructor has not run yet when it is called.
            this.creationOrder = Interlocked.Increment(ref cursorSequence);
            Cursor newCursor = this.GetCursor();
            currentDisposableCursors.TryAdd(this, newCursor);
            this.SetMouseCursor(newCursor);
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        ///     Gets the cursor.
        /// </summary>
        /// <returns>Instance of <see cref="Cursor" /></returns>
        protected abstract Cursor GetCursor();

        #endregion

        #region Public Methods

        /// <summary>
        ///     Disposes this object.
        /// </summary>
        public virtual void Dispose()
        {
            this.Dispose(null);
        }

        /// <summary>
        ///     Disposes the specified current dispatcher.
        /// </summary>
        /// <param name="currentDispatcher">The current dispatcher.</param>
        public void Dispose(Dispatcher currentDispatcher)
        {
            Cursor mouseCursor = null;
            if (currentDispatcher != null)
            {
                // A dispatcher passed here replaces the stored one and is used for this and any
                // later cursor change.
                this.dispatcher = currentDispatcher;
            }

            // An empty dictionary skips both lookups and leaves mouseCursor null, which clears the
            // override.
            if (currentDisposableCursors.Count > 0)
            {
                // At most one entry can match; disposing twice finds nothing the second time and
                // only reapplies the remaining cursor.
                KeyValuePair<DisposableCursor, Cursor> disposableCursor = currentDisposableCursors.SingleOrDefault(a => a.Key == this);

                // ReSharper disable once CompareNonConstrainedGenericWithNull
                if (!disposableCursor.Equals(default(KeyValuePair<DisposableCursor, Cursor>)))
                {
                    Cursor removedValue;
                    currentDisposableCursors.TryRemove(disposableCursor.Key, out removedValue);
                }

                // The most recently created remaining entry supplies the cursor to restore; with
                // none left, the default pair leads to a null override.
                KeyValuePair<DisposableCursor, Cursor> currentCursor = currentDisposableCursors.OrderBy(a => a.Key.creationOrder).LastOrDefault();

                // ReSharper disable once CompareNonConstrainedGenericWithNull
                if (currentCursor.Equals(default(KeyValuePair<DisposableCursor, Cursor>)) || !currentDisposableCursors.TryGetValue(currentCursor.Key, out mouseCursor))
                {
                    mouseCursor = null;
                }
            }

            // Applied even when this instance had no entry, so the cursor is always reset to the
            // remaining one.
            this.SetMouseCursor(mouseCursor);
        }

        /// <summary>
        /// Gets the resource stream as unmanaged stream.
        /// </summary>
        /// <param name="resourceAssembly">The resource assembly.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        protected UnmanagedMemoryStream GetUnmanagedMemoryStream(Assembly resourceAssembly, string name)
        {
            // GetManifestResourceStream returns null when no resource has this name.
            Stream result = resourceAssembly.GetManifestResourceStream(name);
            if (result != null)
            {
                // The as cast also gives null when the stream is of another type, so callers see
                // the same null as for a missing resource.
                return result as UnmanagedMemoryStream;
            }

            return null;
        }
        #endregion

        #region Methods

        private void SetMouseCursor(Cursor mouseCursor)
        {
            // Skips the update, including the dispatcher post, when the override already holds
            // this cursor; the check runs on the calling thread.
            if (Mouse.OverrideCursor != mouseCursor)
            {
                if (this.dispatcher != null)
                {
                    // The lambda captures mouseCursor, so the queued call sets the value chosen
                    // now even though it runs later.
                    this.dispatcher.BeginInvoke(new Action(() => Mouse.OverrideCursor = mouseCursor));
                }
                else
                {
                    Mouse.OverrideCursor = mouseCursor;
                }
            }
        }

        #endregion
    }
}

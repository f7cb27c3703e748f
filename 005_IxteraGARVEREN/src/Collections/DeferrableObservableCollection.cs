/*
 * An ObservableCollection whose change notices can be held back: inside a DeferUpdates scope the
 * changes are collected, and disposing the scope raises one Reset for all of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Ixtera.GARVEREN.Collections
{
    public class DeferrableObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Counts the scopes handed out by DeferUpdates and not yet disposed; while it is above
        /// zero, every collection and property notice is swallowed.
        /// </summary>
        private int deferLevel;
        /// <summary>
        /// Set when at least one notice was swallowed, so the closing scope raises the catch-up
        /// notices only if something actually changed.
        /// </summary>
        private bool changedWhileDeferred;

        public DeferrableObservableCollection()
        {
        }

        public DeferrableObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Holds back the change notices until the returned scope is disposed; scopes may nest.
        /// </summary>
        public IDisposable DeferUpdates()
        {
            // The level rises before the scope exists, so the deferral already holds for changes
            // made on the next line.
            this.deferLevel++;
            return new DeferScope(this);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (this.deferLevel > 0)
            {
                // The event args are dropped, not queued, so subscribers never see the single adds
                // or removes and must reload everything on the final Reset.
                this.changedWhileDeferred = true;
                return;
            }

            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Count and Item[] notices are swallowed as well, which is why EndDefer raises both
            // again itself.
            if (this.deferLevel > 0)
            {
                this.changedWhileDeferred = true;
                return;
            }

            base.OnPropertyChanged(e);
        }

        private void EndDefer()
        {
            // With two nested scopes the inner Dispose only takes the level from 2 to 1; the outer
            // one takes it to 0 and raises Count, Item[] and Reset, but only if a change was
            // swallowed.
            if (--this.deferLevel == 0 && this.changedWhileDeferred)
            {
                this.changedWhileDeferred = false;
                base.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                base.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        private sealed class DeferScope : IDisposable
        {
            private DeferrableObservableCollection<T> owner;

            public DeferScope(DeferrableObservableCollection<T> owner)
            {
                this.owner = owner;
            }

            public void Dispose()
            {
                // Clearing the owner makes a second Dispose a no-op, so the level cannot be
                // lowered twice by the same scope.
                this.owner?.EndDefer();
                this.owner = null;
            }
        }
    }
}

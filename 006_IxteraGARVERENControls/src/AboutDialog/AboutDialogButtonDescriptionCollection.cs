/*
 * Keeps the about dialog's button descriptions in a list and reports each change through
 * CollectionChanged and a PropertyChanged for Count, so bound views can follow it. Buttons added
 * through Add are capped at ten and, when they carry no automation id, get one from a fixed table
 * by their position. Insert, RemoveAt, Remove, Clear and the indexer edit the same list and raise
 * matching events, but apply neither the cap nor the id table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Ixtera.GARVEREN.Controls.AboutDialog
{
    internal class AboutDialogButtonDescriptionCollection : IList<IAboutDialogButtonDescription>, IAboutDialogButtonDescriptions
    {
        private readonly IList<IAboutDialogButtonDescription> items;

        /// <summary>
        /// Ten automation ids, one per button position; the table length matches the ten-button cap
        /// checked in Add(item).
        /// </summary>
        private static readonly Guid[] automationIds =
                         {
                             new Guid("{D2978F0E-064F-4839-838B-D8581D8E7668}"), new Guid("{804FABBC-3290-43D6-A271-BA3B9D47E221}"),
                             new Guid("{02FD1826-7F34-481B-A4EA-DF805AC7D690}"), new Guid("{201962C8-89EC-4AA2-9BDA-D2F6D39278D6}"),
                             new Guid("{2D578CA0-8D1D-4416-8FBF-25AF2FA26C62}"), new Guid("{FB181636-6280-4AD8-A567-B65D4B78CA5F}"),
                             new Guid("{4176BDC3-C6F7-4800-B4F9-47A47B56C62D}"), new Guid("{54327948-949F-48BC-BF06-EDA54EABF99E}"),
                             new Guid("{20D466C5-14C3-44C2-8BD3-7F68647B71B8}"), new Guid("{A23AB96C-6CE1-4BAE-BFB2-B79E10BB269C}")
                         };

        /// <summary>
        /// Default buttons are copied as given, with no cap check and no id from the table, but
        /// they count toward the cap for later adds.
        /// </summary>
        public AboutDialogButtonDescriptionCollection(IEnumerable<AboutDialogButtonDescription> defaultButtons)
        {
            this.items = new List<IAboutDialogButtonDescription>(defaultButtons);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Count
        {
            get { return this.items.Count; }
        }

        public bool IsReadOnly
        {
            get { return this.items.IsReadOnly; }
        }

        /// <summary>
        /// Passes Guid.Empty so that Add(item) fills in the id from the table.
        /// </summary>
        public void Add(ICommand command, string caption)
        {
            this.Add(command, caption, Guid.Empty);
        }

        public void Add(ICommand command, string caption, Guid automationId)
        {
            var button = new AboutDialogButtonDescription(command, caption, false) { AutomationId = automationId };
            this.Add(button);
        }

        public void Add(IAboutDialogButtonDescription item)
        {
            // The cap counts every stored button, defaults included: with ten present, any further
            // Add throws before the list changes.
            if (this.items.Count >= 10)
            {
                throw new ArgumentOutOfRangeException("Maximum count of 10 buttons exceeded!");
            }

            // Only this concrete type gets a table id; for other implementations the cast yields
            // null, the null-conditional comparison is false and the item keeps its own id. The
            // index is the count before adding: with three buttons stored, a new one with an empty
            // id gets the fourth table entry.
            var button = item as AboutDialogButtonDescription;
            if (button?.AutomationId == Guid.Empty)
            {
                button.AutomationId = automationIds[this.items.Count];
            }

            this.items.Add(item);
            this.RaisePropertyChanged(nameof(Count));
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }

        public void Clear()
        {
            this.items.Clear();
            this.RaisePropertyChanged(nameof(Count));
            // Clear reports a Reset rather than per-item removals, so listeners must reread the
            // whole list.
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(IAboutDialogButtonDescription item)
        {
            return this.items.Contains(item);
        }

        public void CopyTo(IAboutDialogButtonDescription[] array, int arrayIndex)
        {
            this.items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<IAboutDialogButtonDescription> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        public int IndexOf(IAboutDialogButtonDescription item)
        {
            return this.items.IndexOf(item);
        }

        public void Insert(int index, IAboutDialogButtonDescription item)
        {
            this.items.Insert(index, item);
            this.RaisePropertyChanged(nameof(Count));
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        public bool Remove(IAboutDialogButtonDescription item)
        {
            var result = this.items.Remove(item);
            if (result)
            {
                this.RaisePropertyChanged(nameof(Count));
                this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
            }

            return result;
        }

        public void RemoveAt(int index)
        {
            // The item is read before removal so the Remove event can report it together with its
            // old index.
            var item = this.items[index];
            this.items.RemoveAt(index);
            this.RaisePropertyChanged(nameof(Count));
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)this.items).GetEnumerator();
        }

        public IAboutDialogButtonDescription this[int index]
        {
            get { return this.items[index]; }
            set
            {
                // Replacing keeps Count unchanged, so only a Replace collection event is raised,
                // carrying both the new and the old item.
                var oldItem = this.items[index];
                this.items[index] = value;
                this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index));
            }
        }
    }
}

/*
 * Base for packages and features that holds the installed and selected flags and raises
 * PropertyChanged only when a value actually changes. Subclasses supply the id, visibility,
 * enabled and expanded state, and the visible children. A flag for suppressing child propagation
 * can be switched for a scope through a disposable that restores the earlier value, so nested
 * scopes unwind correctly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData
{
    /// <summary>
    /// Contains common properties and methods for PackageInfo and FeatureInfo.
    /// </summary>
    public abstract class InstallableItemBase : IInstallableItem, INotifyPropertyChanged
    {
        private bool isInstalled;
        private bool shouldBeInstalled;
        /// <summary>
        /// Read by subclasses and changed here only through SuppressChildPropagation scopes.
        /// </summary>
        protected bool DoSuppressChildPropagation;

        #region IInstallableItem members

        /// <summary>
        /// Identifier of the item.
        /// </summary>
        public abstract string Id { get; }

        /// <summary>
        /// Indicates whether the item is already installed.
        /// </summary>
        public bool IsInstalled
        {
            get { return isInstalled; }
            set
            {
                // Because the value is compared first, assigning the same value raises no event,
                // which also keeps listeners that write the value back from looping.
                if (isInstalled != value)
                {
                    isInstalled = value;
                    RaisePropertyChanged("IsInstalled");
                }
            }
        }

        /// <summary>
        /// Identifies whether this item is required or can be omitted.
        /// </summary>
        public bool IsRequired { get; protected set; }

        /// <summary>
        /// Indicates whether the item should to be installed.
        /// </summary>
        public bool ShouldBeInstalled
        {
            get { return shouldBeInstalled; }
            set
            {
                // Same rule as IsInstalled: a notification is sent only on a real change.
                if (shouldBeInstalled != value)
                {
                    shouldBeInstalled = value;
                    RaisePropertyChanged("ShouldBeInstalled");
                }
            }
        }

        /// <summary>
        /// Human-readable name of the item intended for presentation.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets the total amount of bytes of installed files.
        /// </summary>
        public long InstalledSize { get; protected set; }

        /// <summary>
        /// Description of the item.
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// Returns the visible child items.
        /// </summary>
        public abstract IList<IInstallableItem> VisibleChildItems { get; }

        public abstract bool IsVisible { get; }

        public abstract bool IsEnabled { get; }

        public abstract bool IsExpanded { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Meant for a using block. Disposing restores the value in effect before the call, so with
        /// an outer scope of true and an inner scope of false, the flag is true again after the
        /// inner one is disposed.
        /// </summary>
        public IDisposable SuppressChildPropagation(bool doSuppress = true)
        {
            return new SuppressChildPropagationDisposable(this, doSuppress);
        }

        #endregion

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected InstallableItemBase()
        {

        }

        private class SuppressChildPropagationDisposable : IDisposable
        {
            private InstallableItemBase item;
            /// <summary>
            /// Flag value captured when the scope opened, and disposing twice just writes it again.
            /// </summary>
            private bool originalState;

            public SuppressChildPropagationDisposable(InstallableItemBase item, bool doSuppress)
            {
                this.item = item;
                this.originalState = item.DoSuppressChildPropagation;
                item.DoSuppressChildPropagation = doSuppress;

            }
            public void Dispose()
            {
                item.DoSuppressChildPropagation = originalState;
            }
        }
    }


}

namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    using Ixtera.GARVEREN.Infrastructure;

    /// <summary>
    ///     The item in a hierarchical tree structure.
    /// </summary>
    public sealed class HierarchicalComposableTreeViewItem: NotificationObject, IComposableTreeViewItem
    {
        #region Fields

        #region Static - private

        #endregion Static - private

        #region Instance - private

        /// <summary>
        ///     Holds the event subscriptions
        /// </summary>
        /// <value>
        ///     The event subscriptions
        /// </value>
        private readonly IList<IDisposable> subscriptions = new List<IDisposable>();

        /// <summary>
        ///     Holds the sub sections
        /// </summary>
        /// <value>
        ///     The sub sections
        /// </value>
        private readonly ObservableCollection<HierarchicalComposableTreeViewItem> subSections =
            new ObservableCollection<HierarchicalComposableTreeViewItem>();

        #endregion Instance - private

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="HierarchicalComposableTreeViewItem" /> class.
        /// </summary>
        /// <param name="composableTreeViewItem">The composable tree view item.</param>
        internal HierarchicalComposableTreeViewItem(IComposableTreeViewItem composableTreeViewItem)
        {
            this.subSections.CollectionChanged += this.OnSubSectionsChanged;

            this.Instance = composableTreeViewItem;

            if (this.Instance is Notification.INotifyErrorsChanged notifier)
            {
                this.SubscribeToErrorsChanged(notifier);
            }
        }

        #endregion

        #region Properties / Indexers

        #region Static - private

        #endregion Static - private

        #region Instance - private

        #endregion Instance - private

        #region Interface - public

        /// <summary>
        ///     Gets the caption of the tree view item
        /// </summary>
        /// <value>
        ///     The caption of the tree view item
        /// </value>
        public string Caption
        {
            get
            {
                return this.Instance.Caption;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this user has access to the content.
        /// </summary>
        /// <value>
        ///     <see langword="true"/> if this user has access to the content; otherwise, <see langword="false"/>.
        /// </value>
        public bool HasAccess
        {
            get
            {
                return this.Instance.HasAccess;
            }
        }

        /// <summary>
        ///     Gets the identifier of this item.
        /// </summary>
        /// <value>
        ///     The identifier of this item.
        /// </value>
        public Guid Id
        {
            get
            {
                return this.Instance.Id;
            }
        }

        /// <summary>
        ///     Gets the instance.
        /// </summary>
        /// <value>
        ///     The instance.
        /// </value>
        public IComposableTreeViewItem Instance
        {
            get;
        }

        /// <summary>
        ///     Gets the parent id.
        /// </summary>
        /// <value>
        ///     The parent id.
        /// </value>
        public Guid? ParentId
        {
            get
            {
                return this.Instance.ParentId;
            }
        }

        /// <summary>
        ///     Gets the stack rank which govern the sorting of multiple tree view items.
        /// </summary>
        /// <remarks>
        ///     When multiple items can be placed in the tree view, all items
        ///     with the same parent will be sorted by the stack rank.
        /// </remarks>
        /// <value>
        ///     The stack rank.
        /// </value>
        public int StackRank
        {
            get
            {
                return this.Instance.StackRank;
            }
        }

        /// <summary>
        ///     Gets the sub sections.
        /// </summary>
        /// <value>
        ///     The sub sections.
        /// </value>
        public IList<HierarchicalComposableTreeViewItem> SubSections
        {
            get
            {
                return this.subSections;
            }
        }

        #endregion Interface - public

        #endregion Properties / Indexers

        #region Methods

        #region Static - private

        #endregion Static - private

        #region Instance - private

        /// <summary>
        ///     Clears the event subscriptions.
        /// </summary>
        private void ClearSubscriptions()
        {
            foreach (var subscription in this.subscriptions)
            {
                subscription.Dispose();
            }

            this.subscriptions.Clear();
        }

        /// <summary>
        ///     Called when the sub sections changed.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="notifyCollectionChangedEventArgs">The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
        private void OnSubSectionsChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (notifyCollectionChangedEventArgs?.OldItems != null || notifyCollectionChangedEventArgs?.Action == NotifyCollectionChangedAction.Reset)
            {
                this.ClearSubscriptions();

                this.ClearErrors();

                foreach (var item in this.SubSections)
                {
                    this.subscriptions.Add(this.SubscribeToErrorsChanged(item));
                }
            }

            else if (notifyCollectionChangedEventArgs?.NewItems != null)
            {
                foreach (var item in notifyCollectionChangedEventArgs.NewItems.Cast<HierarchicalComposableTreeViewItem>())
                {
                    this.subscriptions.Add(this.SubscribeToErrorsChanged(item));
                }
            }
        }

        #endregion Instance - private

        #region Interface - public

        /// <summary>
        ///     Executed when the tree view item is selected and is becoming the new content.
        /// </summary>
        public void OnActivate()
        {
            this.Instance.OnActivate();
        }

        #endregion Interface - public

        #endregion Methods

        #region Destructors / Finalizers

        /// <summary>
        ///     Finalizes an instance of the <see cref="HierarchicalComposableTreeViewItem" /> class.
        /// </summary>
        ~HierarchicalComposableTreeViewItem()
        {
            this.subSections.CollectionChanged -= this.OnSubSectionsChanged;

            this.ClearSubscriptions();
        }

        #endregion
    }
}

/*
 * An observable list that also tracks one current item and a separate collection of selected
 * items, relaying change notifications from both. Every item in Items or SelectedItems has its
 * PropertyChanged and DataChanged forwarded as the collection's own events, and adding or removing
 * entries raises PropertyChanged and DataChanged named Items or SelectedItems. Handlers are
 * attached in the constructors for initial items and afterwards through the CollectionChanged
 * handlers, so items must implement both interfaces named in the constraint.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Notification;

namespace Ixtera.GARVEREN.Infrastructure
{
  [Serializable]
  public class SelectableCollection<T> : ObservableCollection<T>, INotifyDataChanged
    where T : INotifyDataChanged, INotifyPropertyChanged
  {
    #region inner fields definition block

    private readonly bool eventsEnabled = true;

    [NonSerialized]
    private T selectedItem;

    [NonSerialized]
    private ObservableCollection<T> selectedItems = new ObservableCollection<T>();

    #endregion

    #region constructors
    public SelectableCollection()
      : base()
    {
      AttachEventHandler();
    }

    public SelectableCollection(IEnumerable<T> collection)
      : base(collection)
    {
      AttachEventHandler();
    }

    public SelectableCollection(List<T> list)
      : base(list)
    {
      AttachEventHandler();
    }
    #endregion

    #region Event Block
    [field: NonSerialized]
    public event DataChangedEventHandler DataChanged;
    #endregion

    #region public properties

    public T SelectedItem
    {
      get
      {
        return selectedItem;
      }
      set
      {
        // Each assignment raises PropertyChanged, even for the same item, and clears errors on
        // items derived from NotificationObject.
        selectedItem = value;
        var notificationObject = selectedItem as NotificationObject;
        if(notificationObject != null)
        {
          notificationObject.ClearErrors();
        }

        RaisePropertyChanged("SelectedItem");
      }
    }

    public ObservableCollection<T> SelectedItems
    {
      get
      {
        return selectedItems;
      }
      // Null does not replace the collection; it clears the existing one and raises
      // PropertyChanged only if something was removed. Any other value becomes the new collection.
      set
      {
        if(value == null)
        {
          if(selectedItems.Count > 0)
          {
            DetachExistingItemsFromEvents(selectedItems);
            selectedItems.Clear();
            RaisePropertyChanged("SelectedItems");
          }
        }
        else
        {
          selectedItems.CollectionChanged -= OnSelectedItemsCollectionChanged;
          DetachExistingItemsFromEvents(selectedItems);
          selectedItems = value;
          AttachExistingItemsToEvents(selectedItems);
          selectedItems.CollectionChanged += OnSelectedItemsCollectionChanged;
          RaisePropertyChanged("SelectedItems");
        }
      }
    }
    #endregion

    #region public methods

    /// <summary>
    /// Removes one item at a time from the end so each removal raises a Remove action, which
    /// detaches the item handlers; Clear would raise Reset instead.
    /// </summary>
    public void ClearCollections()
    {
      if(SelectedItems != null)
      {
        while (SelectedItems.Count > 0)
        {
          SelectedItems.RemoveAt(SelectedItems.Count - 1);
        }
      }

      while (Count > 0)
      {
        RemoveAt(Items.Count - 1);
      }
    }

    public void DeselectItems()
    {
      if(SelectedItems.Count > 0)
      {
        DetachExistingItemsFromEvents(SelectedItems);
        SelectedItems.Clear();
      }
    }

    /// <summary>
    /// Does nothing when nothing is selected. Example: items A, B, C with B selected leave A and C
    /// selected. The complement is computed before Clear, so the emptied list does not affect it.
    /// </summary>
    public void InvertSelection()
    {
      if(SelectedItems.Count > 0)
      {
        var itemsToSelect = Items.Where(item => !SelectedItems.Contains(item)).ToList();

        DetachExistingItemsFromEvents(SelectedItems);
        SelectedItems.Clear();
        foreach (var item in itemsToSelect)
        {
          SelectedItems.Add(item);
        }
      }
    }

    protected override void ClearItems()
    {
      DetachExistingItemsFromEvents(this);
      base.ClearItems();
    }

    public void SelectAllItems()
    {
      // Clear raises Reset before the items are added back through AddRange.
      DetachExistingItemsFromEvents(SelectedItems);
      SelectedItems.Clear();
      SelectedItems.AddRange(Items);
    }

    /// <summary>
    /// The base PropertyChanged event is protected, so these methods let outside code subscribe to
    /// it.
    /// </summary>
    public void SubscribeToPropertyChangedEvent(PropertyChangedEventHandler eventHandler)
    {
      PropertyChanged += eventHandler;
    }

    public void UnsubscribeFromPropertyChangedEvent(PropertyChangedEventHandler eventHandler)
    {
      PropertyChanged -= eventHandler;
    }
    #endregion

    #region methods which attach or detach listeners to be notified of PropertyChanged events

    /// <summary>
    /// Items passed to a constructor are copied by the base class without CollectionChanged events,
    /// so they are subscribed here directly before the listeners for later changes are added.
    /// </summary>
    private void AttachEventHandler()
    {
      AttachExistingItemsToEvents(this);
      CollectionChanged += OnItemsCollectionChanged;
      SelectedItems.CollectionChanged += OnSelectedItemsCollectionChanged;
    }

    private void AttachExistingItemsToEvents(IEnumerable<T> existingItems)
    {
      foreach (INotifyPropertyChanged item in existingItems)
      {
        item.PropertyChanged += InvokeRaisePropertyChanged;
        ((INotifyDataChanged)item).DataChanged += InvokeRaiseDataChanged;
      }
    }

    private void DetachExistingItemsFromEvents(IEnumerable<T> existingItems)
    {
      foreach (INotifyPropertyChanged item in existingItems)
      {
        item.PropertyChanged -= InvokeRaisePropertyChanged;
        ((INotifyDataChanged)item).DataChanged -= InvokeRaiseDataChanged;
      }
    }

    #endregion

    #region methods which raise the PropertyChanged event

    private void InvokeRaiseDataChanged(object sender, DataChangedEventArgs e)
    {
      RaiseDataChanged(e.PropertyName);
    }

    /// <summary>
    /// Forwards the item's property name and then the fixed name PropertyChanged, so listeners can
    /// react to any item change.
    /// </summary>
    private void InvokeRaisePropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      RaisePropertyChanged(args.PropertyName);
      RaisePropertyChanged("PropertyChanged");
    }

    /// <summary>
    /// Both collections share this routine, so an item present in Items and in SelectedItems has
    /// its handlers attached once per collection.
    /// </summary>
    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args, string propertyName)
    {
      // Reset arguments carry no item lists, so both are null and the notifications for it come
      // from the Reset case below.
      if(args.NewItems != args.OldItems)
      {
        RaisePropertyChanged(propertyName);
        RaiseDataChanged(propertyName);
      }

      switch (args.Action)
      {
        case NotifyCollectionChangedAction.Add:
        case NotifyCollectionChangedAction.Replace:
          foreach (INotifyPropertyChanged newItem in args.NewItems)
          {
            newItem.PropertyChanged += InvokeRaisePropertyChanged;
            ((INotifyDataChanged)newItem).DataChanged += InvokeRaiseDataChanged;
          }

          return;
        case NotifyCollectionChangedAction.Remove:
          foreach (INotifyPropertyChanged oldItem in args.OldItems)
          {
            oldItem.PropertyChanged -= InvokeRaisePropertyChanged;
            ((INotifyDataChanged)oldItem).DataChanged -= InvokeRaiseDataChanged;
          }

          return;
        case NotifyCollectionChangedAction.Reset:
          foreach (var item in (IEnumerable<T>)sender)
          {
            item.PropertyChanged -= InvokeRaisePropertyChanged;
            item.DataChanged -= InvokeRaiseDataChanged;
          }

          RaisePropertyChanged(propertyName);
          RaiseDataChanged(propertyName);
          return;
        case NotifyCollectionChangedAction.Move:
          return;
        default:
          // Any action value outside the five known ones throws.
          throw new ArgumentOutOfRangeException();
      }
    }

    private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      OnCollectionChanged(sender, args, "Items");
    }

    private void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      OnCollectionChanged(sender, args, "SelectedItems");
    }

    private void RaiseDataChanged(string propertyName)
    {
      if(!eventsEnabled)
      {
        return;
      }

      if(DataChanged != null)
      {
        DataChanged(this, new DataChangedEventArgs(propertyName));
      }
    }

    private void RaisePropertyChanged(PropertyChangedEventArgs args)
    {
      if(!eventsEnabled)
      {
        return;
      }

      OnPropertyChanged(args);
    }

    private void RaisePropertyChanged(string propertyName)
    {
      RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }
}

/*
 * The notification contracts NotificationObject implements and subscribes to: DataChanged for
 * changes of managed data, ErrorsChanged for validation changes, and how far a subscription reaches.
 */
using System;

namespace Ixtera.GARVEREN.Notification
{
    public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);

    public interface INotifyDataChanged
    {
        event DataChangedEventHandler DataChanged;
    }

    public interface INotifyErrorsChanged
    {
        event EventHandler<ErrorsChangedEventArgs> ErrorsChanged;
    }

    /// <summary>
    /// Flat subscribes the instance only; Recursive also its managed properties.
    /// </summary>
    public enum SubscriptionMethod
    {
        Flat,
        Recursive
    }
}

using System;
using Ixtera.GARVEREN.Notification;
using System.Windows.Controls;
using System.Windows;
namespace Ixtera.GARVEREN.Notification
{
    /// <summary>
    /// Type of notification messages.
    /// </summary>
    public enum NotificationMessage
    {
        /// <summary>
        /// EXPORTING and DELETING have no FAILED member, unlike the other operations.
        /// </summary>
        LOADING,
        LOADING_COMPLETED,
        LOADING_FAILED,
        SAVING,
        SAVING_COMPLETED,
        SAVING_FAILED,
        EXPORTING,
        EXPORTING_COMPLETED,
        DELETING,
        DELETING_COMPLETED,
        IMPORTING,
        IMPORTING_COMPLETED,
        IMPORTING_FAILED
    }

    /// <summary>
    /// Publish priority of notification messages.
    /// </summary>
    public enum PublishPriority
    {
        /// <summary>
        /// Declared in ascending order, so the numeric values rise from Low as 0 to High as 2.
        /// </summary>
        Low,
        Medium,
        High
    }

    /// <summary>
    /// Strategy of handling same type of notification messages.
    /// </summary>
    public enum Strategy
    {
        /// <summary>
        /// Either run a notification of the same type or end it.
        /// </summary>
        Execute,
        Terminate
    }


}

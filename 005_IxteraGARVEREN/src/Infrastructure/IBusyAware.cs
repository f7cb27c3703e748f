/*
 * Contract for components exposing a settable busy flag with change notification.
 */
namespace Ixtera.GARVEREN.Infrastructure
{
    using System;

    public interface IBusyAware
    {
        event EventHandler IsBusyChanged;

        bool IsBusy { get; set; }
    }
}

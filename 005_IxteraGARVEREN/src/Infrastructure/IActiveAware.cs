/*
 * Implemented by objects that can be the active one (a view model, a command), announcing changes.
 */
using System;

namespace Ixtera.GARVEREN.Infrastructure
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}

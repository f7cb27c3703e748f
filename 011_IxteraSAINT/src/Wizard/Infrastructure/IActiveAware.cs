/*
 * Lets an object expose an active flag and announce when that flag changes.
 */
using System;

namespace Ixtera.SAINT.Wizard.Infrastructure
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
}

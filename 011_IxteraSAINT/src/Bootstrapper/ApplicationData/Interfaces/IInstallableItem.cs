/*
 * Common shape of packages and features in the install tree: display text, install state,
 * visibility and size, with change notification. IsInstalled and ShouldBeInstalled are settable.
 * SuppressChildPropagation takes a flag defaulting to true and returns an IDisposable for the
 * caller to dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces
{
    public interface IInstallableItem : INotifyPropertyChanged
    {
        string Description { get; }

        string Id { get; }

        long InstalledSize { get; }

        bool IsEnabled { get; }

        bool IsExpanded { get; }

        bool IsInstalled { get; set; }

        bool IsRequired { get; }

        bool IsVisible { get; }

        bool ShouldBeInstalled { get; set; }

        string Title { get; }

        IList<IInstallableItem> VisibleChildItems { get; }

        IDisposable SuppressChildPropagation(bool doSuppress = true);
    }
}

/*
 * A feature within a package, adding to IInstallableItem its WiX attributes, nested child
 * features, directory, level, order and size.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Enums;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces
{
    public interface IFeatureInfo : IInstallableItem, INotifyPropertyChanged
    {
        FeatureAttributes Attributes { get; }

        ReadOnlyCollection<IFeatureInfo> ChildFeatures { get; }

        string Directory { get; }

        int Level { get; }

        int Order { get; }

        long Size { get; }
    }
}

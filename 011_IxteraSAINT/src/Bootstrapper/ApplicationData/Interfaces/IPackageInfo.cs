/*
 * A bundle package, extending IInstallableItem with where its payload comes from (container, file
 * name, download URL and size) and how it installs (type, internal UI, vital, permanent,
 * layout-only). It also carries its log variables, child packages, prerequisites and features.
 * CheckedState carries the hidden, checked or unchecked value from the application data.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Enums;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces
{
    public interface IPackageInfo : IInstallableItem, INotifyPropertyChanged
    {
        CheckedState CheckedState { get; }

        ReadOnlyCollection<IPackageInfo> ChildPackages { get; }

        string Container { get; }

        bool DisplayInternalUI { get; }

        long DownloadSize { get; }

        string DownloadUrl { get; }

        ReadOnlyCollection<IFeatureInfo> Features { get; }

        string FileName { get; }

        bool IsCompressed { get; }

        bool IsLayoutOnly { get; }

        bool IsPermanent { get; }

        bool IsVital { get; }

        string LogPathVariable { get; }

        long PackageSize { get; }

        PackageType PackageType { get; }

        ReadOnlyCollection<IPackageInfo> Prerequisites { get; }

        string RollbackLogPathVariable { get; }
    }
}

/*
 * Bundle-level application data: identity, compression and per-machine flags, log path variable,
 * packages and visible child items. FindPackage and FindFeature locate items by string id, with a
 * feature addressed through its package id. The settable RelatedBundleGuid and UserHasSelected,
 * together with ResetInstallState, are the members that change it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces
{
    public interface IBootstrapperApplicationData
    {
        Guid Id { get; }

        bool IsCompressed { get; }

        bool IsPerMachine { get; }

        string LogPathVariable { get; }

        ReadOnlyCollection<IPackageInfo> Packages { get; }

        Guid RelatedBundleGuid { get; set; }

        string Title { get; }

        Guid UpgradeCode { get; }

        bool UserHasSelected { get; set; }

        IList<IInstallableItem> VisibleChildItems { get; }

        IFeatureInfo FindFeature(string packageId, string featureId);

        IPackageInfo FindPackage(string packageId);

        void ResetInstallState();
    }
}

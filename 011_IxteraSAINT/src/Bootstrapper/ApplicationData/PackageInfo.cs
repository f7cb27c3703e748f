/*
 * Turns one package's records from the bootstrapper application data into an item that the setup's
 * selection tree can show and toggle. The constructor works out the title, description, size and
 * required and selected state once. Most of the other properties read straight through to the
 * stored records. Prerequisites, ChildPackages and Features start as empty read-only lists and can
 * be replaced through their setters. UpdatePrerequisiteState reads Prerequisites and can clear
 * ShouldBeInstalled, so it belongs after that list is filled.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Enums;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Serialization;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData
{
    /// <summary>
    /// A package of the bundle, built from its package, payload and optional properties.
    /// </summary>
    internal class PackageInfo : InstallableItemBase, IPackageInfo
    {
        private readonly PackageProperties package;
        private readonly PayloadProperties payload;
        private readonly OptionalPackageProperties optional;
        /// <summary>
        /// Starts true, so a package counts as enabled until UpdatePrerequisiteState finds a
        /// prerequisite that is missing.
        /// </summary>
        private bool isEnabled = true;

        public PackageInfo(PackageProperties package, PayloadProperties payload, OptionalPackageProperties optional)
        {
            this.package = package;
            // A null payload or optional record is replaced by an empty one, so later reads such
            // as Container or CheckedState need no null checks; an empty optional record has
            // CheckedState Checked, so the package starts selected.
            this.payload = payload ?? new PayloadProperties();
            this.optional = optional ?? new OptionalPackageProperties();
            Title = package.DisplayName;
            Description = package.Description;
            InstalledSize = package.InstalledSize;
            // Either source makes the package required: Vital=No with Required=Yes still gives
            // true.
            IsRequired = package.Vital == YesNo.Yes || this.optional.Required == YesNo.Yes;
            // A required package is always selected; otherwise any state but Unchecked selects it,
            // so a Hidden package is installed by default without being shown.
            ShouldBeInstalled = IsRequired || this.optional.CheckedState != CheckedState.Unchecked;
            // Empty lists keep All and Concat working before the real lists are set; All over an
            // empty Prerequisites gives true.
            Prerequisites = new ReadOnlyCollection<IPackageInfo>(new List<IPackageInfo>());
            ChildPackages = new ReadOnlyCollection<IPackageInfo>(new List<IPackageInfo>());
            Features = new ReadOnlyCollection<IFeatureInfo>(new List<IFeatureInfo>());
        }

        public override string Id => package.Package;

        public string ParentPackage => optional.ParentPackage;

        public CheckedState CheckedState => optional.CheckedState;

        public ReadOnlyCollection<IPackageInfo> ChildPackages { get; set; }

        public ReadOnlyCollection<IFeatureInfo> Features { get; set; }

        public ReadOnlyCollection<IPackageInfo> Prerequisites { get; set; }

        public string Container => payload.Container;

        public bool DisplayInternalUI => package.DisplayInternalUI == YesNo.Yes;

        public long DownloadSize => package.DownloadSize;

        public string DownloadUrl => payload.DownloadUrl;

        public string FileName => payload.Name;

        public bool IsCompressed => package.Compressed == YesNo.Yes;

        public bool IsLayoutOnly => payload.LayoutOnly == YesNo.Yes;

        public bool IsPermanent => package.Permanent == YesNo.Yes;

        public bool IsVital => package.Vital == YesNo.Yes;

        public string LogPathVariable => package.LogPathVariable;

        public long PackageSize => package.PackageSize;

        public PackageType PackageType => package.PackageType;

        public string RollbackLogPathVariable => package.RollbackLogPathVariable;

        /// <summary>
        /// Hidden packages drop out of VisibleChildItems and so out of the tree.
        /// </summary>
        public override bool IsVisible => CheckedState != CheckedState.Hidden;

        /// <summary>
        /// A required package can never be toggled; any other package only while its prerequisites
        /// allow it.
        /// </summary>
        public override bool IsEnabled => isEnabled && !IsRequired;

        public override bool IsExpanded => false;

        /// <summary>
        /// Child packages come before features and hidden items of both kinds are left out; each
        /// read builds a new read-only snapshot.
        /// </summary>
        public override IList<IInstallableItem> VisibleChildItems =>
            ChildPackages.Cast<IInstallableItem>().Concat(Features).Where(it => it.IsVisible).ToList().AsReadOnly();

        /// <summary>
        /// A package can be chosen only while every package it needs is installed or chosen.
        /// </summary>
        internal void UpdatePrerequisiteState()
        {
            // A prerequisite counts if it is already installed or selected for install.
            isEnabled = Prerequisites.All(it => it.IsInstalled || it.ShouldBeInstalled);
            if (!isEnabled && !IsRequired)
            {
                // An optional package whose prerequisites are missing is deselected, while a
                // required one keeps its selection. Becoming enabled again does not reselect it.
                ShouldBeInstalled = false;
            }
        }
    }
}

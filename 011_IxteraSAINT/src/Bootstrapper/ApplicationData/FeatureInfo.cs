/*
 * Wraps a serialized package feature record and maps its MSI columns onto the installable-item
 * model. The constructor copies title, description and size, derives whether the feature is
 * required and whether it starts selected, and leaves ChildFeatures empty for a caller to set.
 * Visibility and expansion follow the Display column, and RaiseDependentChanged lets callers
 * signal DependentChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Enums;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData
{
    /// <summary>
    /// An MSI feature of a package, built from its WixPackageFeatureInfo record.
    /// </summary>
    internal class FeatureInfo : InstallableItemBase, IFeatureInfo
    {
        private readonly Serialization.FeatureInfo feature;

        public FeatureInfo(Serialization.FeatureInfo feature)
        {
            this.feature = feature;
            Title = feature.Title;
            Description = feature.Description;
            InstalledSize = feature.Size;
            // Attributes reads the record stored above; a set DisallowAbsent flag makes the
            // feature required.
            IsRequired = (Attributes & FeatureAttributes.DisallowAbsent) != 0;
            // Level 1 features start selected; a level 3 feature, for example, does so only when
            // required.
            ShouldBeInstalled = IsRequired || feature.Level == 1;
            ChildFeatures = new ReadOnlyCollection<IFeatureInfo>(new List<IFeatureInfo>());
        }

        /// <summary>
        /// Raised when what depends on this feature must be looked at again.
        /// </summary>
        internal event EventHandler DependentChanged;

        public override string Id => feature.Feature;

        public string ParentId => feature.Parent;

        public string PackageId => feature.Package;

        public FeatureAttributes Attributes => (FeatureAttributes)feature.Attributes;

        public ReadOnlyCollection<IFeatureInfo> ChildFeatures { get; set; }

        public string Directory => feature.Directory;

        public int Level => feature.Level;

        public int Order => feature.Display;

        public long Size => feature.Size;

        public override bool IsVisible => feature.Display != 0;

        public override bool IsEnabled => !IsRequired;

        /// <summary>
        /// Per the MSI Display column, 0 hides the feature, odd values start it expanded and even
        /// ones collapsed: 5 expands, 4 does not.
        /// </summary>
        public override bool IsExpanded => feature.Display % 2 == 1;

        public override IList<IInstallableItem> VisibleChildItems => ChildFeatures.Where(it => it.IsVisible).Cast<IInstallableItem>().ToList().AsReadOnly();

        internal void RaiseDependentChanged()
        {
            DependentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

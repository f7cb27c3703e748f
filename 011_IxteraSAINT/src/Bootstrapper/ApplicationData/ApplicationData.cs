/*
 * Loads the bundle's metadata XML into flat serialization records and turns them into a tree.
 * Packages are built first and linked to their prerequisites and child packages. Features are then
 * built, nested, and attached to their root packages. Only parentless packages form the top-level
 * Packages list, and lookups search that tree one level at a time. After the tree exists, each
 * package recomputes its prerequisite state and each feature raises its dependent-changed
 * notification, and both steps rely on the lookups already working. A default instance is created
 * lazily from the XML file next to the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Enums;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Serialization;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData
{
    /// <summary>
    /// Provides access to the bundle's metadata in a structured way.
    /// Also implements singleton pattern that provides default instance.
    /// Generaly it'll be most convenient to use CurrentDefaultApplicationData singleton in such cases.
    /// </summary>
    [DebuggerDisplay("Id:'{Id}', Title:'{Title}'")]
    public class ApplicationData : IBootstrapperApplicationData
    {
        #region static

        /// <summary>
        /// Guards both the lazy creation and the replacement of the default instance.
        /// </summary>
        private static object syncRoot = new Object();

        #endregion

        #region private fields
        
        /// <summary>
        /// Cached result of VisibleChildItems, built on the first read and never cleared in this
        /// class.
        /// </summary>
        private ReadOnlyCollection<IInstallableItem> visibleChildItems;

        #endregion

        #region properties

        /// <summary>
        /// Title of the bundle.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Name of the environment variable containing the path to the log-folder.
        /// </summary>
        public string LogPathVariable { get; private set; }
        
        /// <summary>
        /// Defines if bundle is compressed.
        /// </summary>
        public bool IsCompressed { get; private set; }
        
        /// <summary>
        /// Defines if the user has already selected packages for installation.
        /// </summary>
        public bool UserHasSelected { get; set; }

        /// <summary>
        /// GUID of the related bundle (i.e. an installtion package <-> update package).
        /// </summary>
        public Guid RelatedBundleGuid { get; set; }

        /// <summary>
        /// GUID of the bundle.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// GUID of the bundle's upgrade code.
        /// </summary>
        public Guid UpgradeCode { get; private set; }

        /// <summary>
        /// Finds the package anywhere in the package tree, then searches only that package's
        /// feature tree, and returns null if either one is missing.
        /// </summary>
        IFeatureInfo IBootstrapperApplicationData.FindFeature(string packageId, string featureId)
        {
            IPackageInfo package = FindPackage(Packages, packageId);
            if (package == null) return null;
            return FindFeature(package.Features, featureId);
        }

        IPackageInfo IBootstrapperApplicationData.FindPackage(string packageId)
        {
            return FindPackage(Packages, packageId);
        }

        /// <summary>
        /// Clears ShouldBeInstalled on every optional package and feature at every depth, while
        /// required items keep their current value.
        /// </summary>
        public void ResetInstallState()
        {
            ResetShouldBeInstalled(this.Packages);
        }

        /// <summary>
        /// Defines if the bundle is to be installed per-machine or per-user.
        /// </summary>
        public bool IsPerMachine { get; private set; }

        /// <summary>
        /// Packages contained withing the bundle.
        /// </summary>
        public ReadOnlyCollection<IPackageInfo> Packages { get; private set; }

        /// <summary>
        /// Returns visible child items for the application (i.e. packages with no visible parents),
        /// which may include some features.
        /// </summary>
        public IList<IInstallableItem> VisibleChildItems
        {
            get
            {
                if (visibleChildItems != null) return visibleChildItems;
                // When every top-level package is visible, the list is just the packages.
                // Otherwise each hidden package is replaced by its own visible children, so
                // visible A and hidden B with visible features F1 and F2 give [A, F1, F2].
                if (Packages.Any(it => it.IsVisible == false))
                {
                    List<IInstallableItem> list = new List<IInstallableItem>();
                    foreach (var item in Packages)
                    {
                        if (item.IsVisible) list.Add(item);
                        else list.AddRange(item.VisibleChildItems);
                    }
                    visibleChildItems = list.AsReadOnly();
                }
                else
                {
                    visibleChildItems = Packages.Cast<IInstallableItem>().ToList().AsReadOnly();
                }
                return visibleChildItems;
            }
            
        }
        
        private static IBootstrapperApplicationData    currentDefaultApplicationData;
        public static IBootstrapperApplicationData CurrentDefaultApplicationData
        {
            get
            {
                // The outer check skips the lock once the instance is loaded, and the inner check
                // stops two threads from both deserializing. If the file is missing, the field
                // stays null, so every read repeats the check and returns null.
                if (currentDefaultApplicationData == null)
                {
                    lock (syncRoot)
                    {
                        if (currentDefaultApplicationData == null)
                        {
                            // The metadata file is looked for in the folder of the executing
                            // assembly, not the working directory.
                            string modulePath = Assembly.GetExecutingAssembly().Location;
                            string appDataFilename = Path.Combine(Path.GetDirectoryName(modulePath), "BootstrapperApplicationData.xml");
                            if (File.Exists(appDataFilename))
                            {
                                currentDefaultApplicationData = Deserialize(appDataFilename);
                            }
                        }
                    }
                }
                return currentDefaultApplicationData;
            }
            // Lets another instance replace the default, and setting null makes the next read load
            // from the file again.
            internal set {
                lock (syncRoot){
                    currentDefaultApplicationData = value;
                }
            }
        }



        #endregion

        #region ctors

        /// <summary>
        /// Creates a new ApplicationData object from serialized Xml file.
        /// </summary>
        /// <param name="fileName">Path to the file.</param>
        /// <returns>Structured object</returns>
        public static IBootstrapperApplicationData Deserialize(string fileName)
        {
            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                reader.XmlResolver = null;
                return Deserialize(reader);
            }
        }

        public static IBootstrapperApplicationData Deserialize(XmlReader reader)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(BootstrapperApplicationData));
            // Throws InvalidOperationException when the XML does not match the
            // BootstrapperApplicationData layout.
            BootstrapperApplicationData deserialized = (BootstrapperApplicationData)xmlSerializer.Deserialize(reader);
            return CreateStructuredBootstrapperApplicationData(deserialized);
        }

        public static IBootstrapperApplicationData Deserialize(Stream reader)
        {
            // Wraps the stream with the same resolver setting as the file overload.
            return Deserialize(new XmlTextReader(reader) { XmlResolver = null });
        }


        /// <summary>
        /// Private, so instances come only from the Deserialize methods.
        /// </summary>
        private ApplicationData()
        {
            // only allow factory to create objects
        }

        #endregion

        #region private methods

        private void ResetShouldBeInstalled(IEnumerable<IPackageInfo> items)
        {
            foreach (var item in items)
            {
                // Recursing into child packages and each package's root features means one call
                // from the top-level list reaches the whole tree.
                if (item.IsRequired == false) item.ShouldBeInstalled = false;
                ResetShouldBeInstalled(item.ChildPackages);
                ResetShouldBeInstalled(item.Features);
            }
        }

        private void ResetShouldBeInstalled(IEnumerable<IFeatureInfo> items)
        {
            foreach (var item in items)
            {
                if (item.IsRequired == false) item.ShouldBeInstalled = false;
                ResetShouldBeInstalled(item.ChildFeatures);
            }
        }

        private static void CreateFeatures(List<PackageInfo> packages, BootstrapperApplicationData deserialized)
        {
            // All feature objects are created first, so a child can be linked to its parent
            // whatever their order in the XML.
            List<FeatureInfo> list = new List<FeatureInfo>();
            foreach (var feature in deserialized.FeatureInfos)
            {
                list.Add(new FeatureInfo(feature));
            }
            foreach (var feature in list)
            {
                // Children are matched on parent id and package id together, so features with the
                // same id in different packages are not mixed.
                feature.ChildFeatures = list.Where(it => it.ParentId == feature.Id && it.PackageId == feature.PackageId).Cast<IFeatureInfo>().ToList().AsReadOnly();
            }
            // Only root features with an empty ParentId are attached, grouped per package, and
            // First throws if a feature names a package that was not built.
            foreach (var group in list.Where(it => String.IsNullOrEmpty(it.ParentId)).GroupBy(it => it.PackageId))
            {
                var package = packages.First(it => it.Id == group.Key);
                package.Features = group.Cast<IFeatureInfo>().ToList().AsReadOnly();
            }
        }

        private static List<PackageInfo> CreatePackages(BootstrapperApplicationData deserialized)
        {
            List<PackageInfo> list = new List<PackageInfo>();
            foreach (var packageProperty in deserialized.PackageProperties)
            {
                list.Add(new PackageInfo(
                    packageProperty,
                    deserialized.PayloadProperties.FirstOrDefault(it => it.Package == packageProperty.Package),
                    deserialized.OptionalPackageProperties.FirstOrDefault(it => it.PackageId == packageProperty.Package)));
            }

            foreach (var packageInfo in deserialized.OptionalPackageProperties.Where(it => String.IsNullOrEmpty(it.Prerequisites) == false))
            {
                // Prerequisite names are split on commas or semicolons, so "A;B" gives A and B.
                // Names are not trimmed, so "A, B" gives " B", which matches no package, and
                // unknown names are dropped silently. First throws if the record's own package id
                // is unknown.
                string[] prerequisiteNames = packageInfo.Prerequisites.Split(new char[] { ',', ';' });
                list.First(it => it.Id == packageInfo.PackageId).Prerequisites = list.Where(it => prerequisiteNames.Contains(it.Id)).Cast<IPackageInfo>().ToList().AsReadOnly();
            }

            foreach (var packageInfo in list)
            {
                // Every package, nested or not, gets its child list, so nesting can go to any
                // depth.
                packageInfo.ChildPackages = list.Where(it => it.ParentPackage == packageInfo.Id).Cast<IPackageInfo>().ToList().AsReadOnly();
            }
            return list;
        }

        private static ApplicationData CreateStructuredBootstrapperApplicationData(BootstrapperApplicationData deserialized)
        {
            ApplicationData res = new ApplicationData();
            // Order matters here. Features need the package objects to attach to, and Packages
            // must be set before the loops below, which find items through it.
            List<PackageInfo> packages = CreatePackages(deserialized);
            CreateFeatures(packages, deserialized);
 
            SetBundleProperties(deserialized.BundleProperties, res);
            // Nested packages stay reachable only through their parent's ChildPackages.
            res.Packages = packages.Where(it => String.IsNullOrEmpty(it.ParentPackage)).Cast<IPackageInfo>().ToList().AsReadOnly();
            IBootstrapperApplicationData data = res;
            // Each record must name an item in the tree, because a failed lookup returns null and
            // the cast result is then dereferenced.
            foreach (OptionalPackageProperties item in deserialized.OptionalPackageProperties)
            {
                ((PackageInfo)data.FindPackage(item.PackageId)).UpdatePrerequisiteState();
            }
            foreach (Serialization.FeatureInfo item in deserialized.FeatureInfos)
            {
                ((FeatureInfo)data.FindFeature(item.Package, item.Feature)).RaiseDependentChanged();
            }
            return res;
        }

        /// <summary>
        /// Checks the current list first, then all children of that list together, so a match
        /// nearer the root wins, and an empty level ends the search with null.
        /// </summary>
        private static IFeatureInfo FindFeature(IList<IFeatureInfo> features, string featureId)
        {
            if (features.Count == 0) return null;

            IFeatureInfo res = features.FirstOrDefault(it => it.Id == featureId);
            if (res != null) return res;

            var children = features.SelectMany(it => it.ChildFeatures).ToList();
            return FindFeature(children, featureId);
        }

        /// <summary>
        /// Uses the same level-by-level search over packages, so looking for C in A→B→C checks [A],
        /// then [B], then [C].
        /// </summary>
        private static IPackageInfo FindPackage(IList<IPackageInfo> packages, string packageId)
        {
            if (packages.Count == 0) return null;

            IPackageInfo res = packages.FirstOrDefault(it => it.Id == packageId);
            if (res != null) return res;

            var children = packages.SelectMany(it => it.ChildPackages).ToList();
            return FindPackage(children, packageId);
        }

        #endregion

        #region private static methods

        private static void SetBundleProperties(BundleProperties properties, ApplicationData res)
        {
            res.Title = properties.DisplayName;
            res.Id = properties.Id;
            res.UpgradeCode = properties.UpgradeCode;
            // Any YesNo value other than Yes becomes false.
            res.IsCompressed = properties.Compressed == YesNo.Yes;
            res.IsPerMachine = properties.PerMachine == YesNo.Yes;
            res.LogPathVariable = properties.LogPathVariable;
        }

        #endregion

    }
}

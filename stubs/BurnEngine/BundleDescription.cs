/*
 * Stand-in for the WiX Burn engine: the bundle that the stand-in engine detects, plans and applies.
 * Burn reads this from the bundle's manifest and the machine's state; here the host writes it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace BurnEngine
{
    /// <summary>
    /// The bundle as the engine sees it: whether it is installed, its packages and the related bundles on the machine.
    /// </summary>
    [Serializable]
    public class BundleDescription
    {
        public bool Installed { get; set; }

        public List<BundlePackage> Packages { get; } = new List<BundlePackage>();

        public List<RelatedBundle> RelatedBundles { get; } = new List<RelatedBundle>();
    }

    /// <summary>
    /// A package of the bundle: its state on the machine, and what applying it gives (an error code, a restart).
    /// </summary>
    [Serializable]
    public class BundlePackage
    {
        public BundlePackage(string id, PackageState state = PackageState.Absent)
        {
            Id = id;
            State = state;
        }

        public string Id { get; }

        public PackageState State { get; set; }

        /// <summary>The result of executing the package: 0 for success, else an error code.</summary>
        public int ExitCode { get; set; }

        public ApplyRestart Restart { get; set; }
    }

    /// <summary>
    /// Another bundle on the machine of the same family, and what this bundle's detection makes of it.
    /// </summary>
    [Serializable]
    public class RelatedBundle
    {
        public RelatedBundle(string productCode, Version version, RelatedOperation operation, RelationType relation = RelationType.Upgrade)
        {
            ProductCode = productCode;
            Version = version;
            Operation = operation;
            Relation = relation;
        }

        public string ProductCode { get; }

        public Version Version { get; }

        public RelatedOperation Operation { get; }

        public RelationType Relation { get; }

        public bool PerMachine { get; set; } = true;
    }
}

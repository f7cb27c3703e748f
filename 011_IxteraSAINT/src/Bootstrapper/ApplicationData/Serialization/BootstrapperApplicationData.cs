/*
 * Types that XmlSerializer maps the bootstrapper application data document onto. The root holds
 * one bundle properties element and repeated lists of package, payload, feature and optional
 * package elements. Each item carries a Package attribute that ties it to its package. All values
 * are XML attributes, and an attribute that is absent leaves the property at its initial value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Enums;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Serialization
{
    /// <summary>
    /// BootstrapperApplicationData.xml as Burn writes it beside the bootstrapper application: the bundle's
    /// properties, its packages, their payloads and MSI features, plus the setup's own optional package properties.
    /// </summary>
    [XmlRoot("BootstrapperApplicationData", Namespace = Namespace)]
    public class BootstrapperApplicationData
    {
        /// <summary>
        /// Every element is read in this namespace; elements without it do not match these mappings
        /// and are skipped by XmlSerializer.
        /// </summary>
        public const string Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData";

        /// <summary>
        /// The single bundle element; it stays null if the document has none.
        /// </summary>
        [XmlElement("WixBundleProperties")]
        public BundleProperties BundleProperties { get; set; }

        /// <summary>
        /// XmlElement on a list means its items are repeated direct children of the root with no
        /// wrapper element; the initializer leaves an empty list when there are none.
        /// </summary>
        [XmlElement("WixPackageProperties")]
        public List<PackageProperties> PackageProperties { get; set; } = new List<PackageProperties>();

        [XmlElement("WixPayloadProperties")]
        public List<PayloadProperties> PayloadProperties { get; set; } = new List<PayloadProperties>();

        /// <summary>
        /// The element name differs from the class name, so the mapping relies on this attribute.
        /// </summary>
        [XmlElement("WixPackageFeatureInfo")]
        public List<FeatureInfo> FeatureInfos { get; set; } = new List<FeatureInfo>();

        [XmlElement("OptionalPackageProperties")]
        public List<OptionalPackageProperties> OptionalPackageProperties { get; set; } = new List<OptionalPackageProperties>();
    }

    public class BundleProperties
    {
        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string LogPathVariable { get; set; }

        /// <summary>
        /// Enum attributes must spell a member of YesNo, or deserialization throws.
        /// </summary>
        [XmlAttribute]
        public YesNo Compressed { get; set; }

        /// <summary>
        /// The text must parse as a GUID, or deserialization throws.
        /// </summary>
        [XmlAttribute]
        public Guid Id { get; set; }

        [XmlAttribute]
        public Guid UpgradeCode { get; set; }

        [XmlAttribute]
        public YesNo PerMachine { get; set; }
    }

    public class PackageProperties
    {
        [XmlAttribute]
        public string Package { get; set; }

        [XmlAttribute]
        public YesNo Vital { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Sizes are long, so values past the range of int still fit.
        /// </summary>
        [XmlAttribute]
        public long DownloadSize { get; set; }

        [XmlAttribute]
        public long PackageSize { get; set; }

        [XmlAttribute]
        public long InstalledSize { get; set; }

        [XmlAttribute]
        public PackageType PackageType { get; set; }

        [XmlAttribute]
        public YesNo Permanent { get; set; }

        [XmlAttribute]
        public string LogPathVariable { get; set; }

        [XmlAttribute]
        public string RollbackLogPathVariable { get; set; }

        [XmlAttribute]
        public YesNo Compressed { get; set; }

        [XmlAttribute]
        public YesNo DisplayInternalUI { get; set; }
    }

    public class PayloadProperties
    {
        [XmlAttribute]
        public string Package { get; set; }

        [XmlAttribute]
        public string Container { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DownloadUrl { get; set; }

        [XmlAttribute]
        public YesNo LayoutOnly { get; set; }
    }

    public class FeatureInfo
    {
        [XmlAttribute]
        public string Package { get; set; }

        [XmlAttribute]
        public string Feature { get; set; }

        [XmlAttribute]
        public long Size { get; set; }

        [XmlAttribute]
        public string Parent { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public int Display { get; set; }

        [XmlAttribute]
        public int Level { get; set; }

        [XmlAttribute]
        public string Directory { get; set; }

        /// <summary>The msidbFeatureAttributes bits, which Burn writes as a number.</summary>
        [XmlAttribute]
        public int Attributes { get; set; }
    }

    /// <summary>
    /// The setup's own data on a package: its parent package, the packages it needs, and how it is offered.
    /// </summary>
    public class OptionalPackageProperties
    {
        /// <summary>
        /// The XML attribute is named Package, like the link attribute of the other records, though
        /// the property is PackageId.
        /// </summary>
        [XmlAttribute("Package")]
        public string PackageId { get; set; }

        [XmlAttribute]
        public string ParentPackage { get; set; }

        /// <summary>
        /// The prerequisites stay one unparsed string here.
        /// </summary>
        [XmlAttribute]
        public string Prerequisites { get; set; }

        /// <summary>
        /// The initializer makes a missing attribute mean Checked, not the enum's first member.
        /// </summary>
        [XmlAttribute]
        public CheckedState CheckedState { get; set; } = CheckedState.Checked;

        [XmlAttribute]
        public YesNo Required { get; set; }
    }
}

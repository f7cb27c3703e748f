/*
 * Package kind from bootstrapper application data; with no XmlEnum attributes, XML text must match
 * the member names exactly.
 */
using System;
using System.Xml.Serialization;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Enums
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData")]
    public enum PackageType
    {
        Exe = 0,
        Msi = 1,
        Msp = 2,
        Msu = 3,
    }
}

/*
 * Boolean read from bootstrapper application data XML; XmlEnum maps the lowercase text yes and no
 * to Yes and No.
 */
using System;
using System.Xml.Serialization;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Enums
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData")]
    public enum YesNo
    {
        [XmlEnum(Name = "no")]
        No = 0,

        [XmlEnum(Name = "yes")]
        Yes = 1,
    }
}

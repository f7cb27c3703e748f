/*
 * Tri-state check value in the WiX BootstrapperApplicationData XML namespace; XmlEnum maps the
 * lowercase attribute text hidden, checked or unchecked to each member.
 */
using System;
using System.Xml.Serialization;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Enums
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData")]
    public enum CheckedState
    {
        [XmlEnum(Name = "hidden")]
        Hidden = 0,

        [XmlEnum(Name = "checked")]
        Checked = 1,

        [XmlEnum(Name = "unchecked")]
        Unchecked = 2,
    }
}

/*
 * WiX feature attribute flags that combine bitwise. FavorLocal is 0, so it is the value with no
 * bits set, and HasFlag(FavorLocal) is true for any value.
 */
using System;
using System.Xml.Serialization;

namespace Ixtera.SAINT.Bootstrapper.ApplicationData.Enums
{
    [Serializable]
    [Flags]
    [XmlType(AnonymousType = true, Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData")]
    public enum FeatureAttributes
    {
        FavorLocal = 0,
        FavorSource = 1,
        FollowParent = 2,
        FavorAdvertise = 4,
        DisallowAdvertise = 8,
        DisallowAbsent = 16,
        NoUnsupportedAdvertise = 32,
    }
}

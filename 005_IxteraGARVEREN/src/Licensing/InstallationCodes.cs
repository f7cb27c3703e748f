using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class InstallationCodes
    {
        /// <summary>
        /// Ticket prefix for a copy protection key
        /// </summary>
        public string CopyProtectionCode { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via hostname
        /// </summary>
        public string HostName_3 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via hostname and drive letter where process is runnning
        /// </summary>
        public string Hostname_Path_10 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via ip address
        /// </summary>
        public string IPAddress_7 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via mac address
        /// </summary>
        public string MACAddress_2 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via mac address and domain name/share e.g. //MACString/SharedPath
        /// </summary>
        public string MACAddressUNC_6 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via IP and NetBIOS name
        /// </summary>
        public string NetBIOSName_4 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via USB stick serial
        /// </summary>
        public string USBStick_11 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via win32_logicaldisk VolumeId
        /// </summary>
        public string VolumeId_1 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via mac address of current drive letter and volume id
        /// </summary>
        public string VolumeId_Path_5 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via volume id, hostname and mac address
        /// </summary>
        public string VolumeIdMACAddressHosname_9 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via volume id, hostname and mac address in current location
        /// </summary>
        public string VolumeIdMACAddressHosname_Path_8 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via windows domain only
        /// </summary>
        public string WindowsDomain_12 { get; set; }

        /// <summary>
        /// Ticket prefix for a copy protection key bound via windows userid only
        /// </summary>
        public string WindowsId_13 { get; set; }
    }
}

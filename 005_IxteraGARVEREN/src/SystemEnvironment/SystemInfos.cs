/*
 * Immutable snapshots of memory, motherboard/BIOS, operating system and computer details, filled
 * by SystemInformationReader from WMI, in the same style as CentralProcessingUnitInfo.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Ixtera.GARVEREN.SystemEnvironment
{
    /// <summary>
    /// MemoryInfo keeps its two sizes as ulong byte counts, so capacities above 4 GB fit without
    /// overflow, and it is the only class here that copies a collection.
    /// </summary>
    public class MemoryInfo
    {
        public MemoryInfo(ulong totalCapacity, ulong totalPageFileSize, IEnumerable<string> pageFileNames)
        {
            TotalCapacity = totalCapacity;
            TotalPageFileSize = totalPageFileSize;
            // A null pageFileNames becomes an empty list, so PageFileNames is never null; copying
            // into a new List means later changes to the caller's own sequence are not seen here.
            PageFileNames = new List<string>(pageFileNames ?? new string[0]);
        }

        /// <summary>Installed physical memory in bytes.</summary>
        public ulong TotalCapacity { get; }

        /// <summary>Size of all page files in bytes.</summary>
        public ulong TotalPageFileSize { get; }

        /// <summary>
        /// Exposed as IReadOnlyList, so this type offers callers no Add or Remove even though the
        /// object behind it is a List.
        /// </summary>
        public IReadOnlyList<string> PageFileNames { get; }
    }

    public class MotherboardInfo
    {
        /// <summary>
        /// Every BIOS and SMBIOS value is kept as the string passed in, with no parsing; the SMBIOS
        /// version comes as separate major and minor parts, so a caller joining "2" and "7" builds
        /// "2.7" itself.
        /// </summary>
        public MotherboardInfo(string biosManufacturer, string biosReleaseDate, string biosVersion, string manufacturer, string model, string name, string smBiosMajorVersion, string smBiosMinorVersion)
        {
            BiosManufacturer = biosManufacturer;
            BiosReleaseDate = biosReleaseDate;
            BiosVersion = biosVersion;
            Manufacturer = manufacturer;
            Model = model;
            Name = name;
            SmBiosMajorVersion = smBiosMajorVersion;
            SmBiosMinorVersion = smBiosMinorVersion;
        }

        public string BiosManufacturer { get; }

        public string BiosReleaseDate { get; }

        public string BiosVersion { get; }

        public string Manufacturer { get; }

        public string Model { get; }

        public string Name { get; }

        public string SmBiosMajorVersion { get; }

        public string SmBiosMinorVersion { get; }
    }

    public class OperatingSystemInfo
    {
        /// <summary>
        /// Locale is the only value that is not a string and is stored as the CultureInfo given; no
        /// argument is checked, so a null passed in stays null in its property.
        /// </summary>
        public OperatingSystemInfo(string caption, string version, string buildNumber, string manufacturer, string windowsDirectory, string systemDirectory, string bootDevice, CultureInfo locale, string timeZoneName, string userName, string userDomainName)
        {
            Caption = caption;
            Version = version;
            BuildNumber = buildNumber;
            Manufacturer = manufacturer;
            WindowsDirectory = windowsDirectory;
            SystemDirectory = systemDirectory;
            BootDevice = bootDevice;
            Locale = locale;
            TimeZoneName = timeZoneName;
            UserName = userName;
            UserDomainName = userDomainName;
        }

        public string Caption { get; }

        public string Version { get; }

        public string BuildNumber { get; }

        public string Manufacturer { get; }

        public string WindowsDirectory { get; }

        public string SystemDirectory { get; }

        public string BootDevice { get; }

        public CultureInfo Locale { get; }

        public string TimeZoneName { get; }

        public string UserName { get; }

        public string UserDomainName { get; }
    }

    /// <summary>
    /// SystemInfo holds the computer's identity values; like the other classes here it has getters
    /// only, so its values are fixed once constructed.
    /// </summary>
    public class SystemInfo
    {
        public SystemInfo(string name, string manufacturer, string model, string systemType, string systemSkuNumber)
        {
            Name = name;
            Manufacturer = manufacturer;
            Model = model;
            SystemType = systemType;
            SystemSkuNumber = systemSkuNumber;
        }

        public string Name { get; }

        public string Manufacturer { get; }

        public string Model { get; }

        public string SystemType { get; }

        public string SystemSkuNumber { get; }
    }
}

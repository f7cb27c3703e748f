/*
 * Collects hardware and operating system details from WMI and packs them into info objects for the
 * processors, memory, motherboard, operating system and computer. The constructor queries seven
 * WMI classes once, and each nested search context copies its instances into a list, so WMI values
 * reflect the moment the reader was created. Read methods take named properties as strings, either
 * from every instance or from the first one, and convert them to numbers where needed. The user
 * name and time zone are read live at each call. Dispose releases the WMI objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Management;

namespace Ixtera.GARVEREN.SystemEnvironment
{
    [Export(typeof(ISystemInformationReader))]
    public class SystemInformationReader : IDisposable, ISystemInformationReader
    {
        /// <summary>
        /// Each context holds the instances of one WMI class, fetched once in the constructor and
        /// reused by every Read method.
        /// </summary>
        private readonly ManagementSearchContext baseBoardContext;
        private readonly ManagementSearchContext biosContext;
        private readonly ManagementSearchContext osContext;
        private readonly ManagementSearchContext pageFileContext;
        private readonly ManagementSearchContext physicalMemoryContext;
        private readonly ManagementSearchContext processorContext;
        private readonly ManagementSearchContext systemContext;

        #region ctor

        [ImportingConstructor]
        public SystemInformationReader()
        {
            // Each construction runs a WMI instance query at once, so creating the reader costs
            // seven queries even if only one Read method is called later.
            osContext = new ManagementSearchContext("Win32_OperatingSystem");
            systemContext = new ManagementSearchContext("Win32_ComputerSystem");
            processorContext = new ManagementSearchContext("Win32_Processor");
            biosContext = new ManagementSearchContext("Win32_BIOS");
            baseBoardContext = new ManagementSearchContext("Win32_BaseBoard");
            physicalMemoryContext = new ManagementSearchContext("Win32_PhysicalMemory");
            pageFileContext = new ManagementSearchContext("Win32_PageFileUsage");
        }

        #endregion ctor

        #region injecting method

        /// <summary>
        /// Clears and releases every context; Read methods called afterwards have no cached
        /// instances left to read.
        /// </summary>
        public void Dispose()
        {
            osContext?.Dispose();
            systemContext?.Dispose();
            processorContext?.Dispose();
            biosContext?.Dispose();
            baseBoardContext?.Dispose();
            physicalMemoryContext?.Dispose();
            pageFileContext?.Dispose();
        }

        /// <summary>
        /// Builds one entry per Win32_Processor instance, so a multi-socket machine yields several.
        /// A missing or non-numeric clock speed or core count becomes 0.
        /// </summary>
        public IEnumerable<CentralProcessingUnitInfo> ReadCpuInformation()
        {
            var list = new List<CentralProcessingUnitInfo>();
            foreach (var entry in processorContext)
            {
                var cpu = new CentralProcessingUnitInfo(
                    GetPropertyEntryValue("Name", entry),
                    GetPropertyEntryNumercialValue("MaxClockSpeed", entry),
                    GetPropertyEntryNumercialValue("NumberOfCores", entry),
                    GetPropertyEntryNumercialValue("NumberOfLogicalProcessors", entry));
                list.Add(cpu);
            }
            return list;
        }

        public MemoryInfo ReadMemoryInformation()
        {
            // Sums Capacity over all memory modules, in bytes: two 8 GiB modules give 17179869184.
            // A missing Capacity makes ulong.Parse throw.
            ulong totalCapacity = 0;
            foreach (var entry in physicalMemoryContext)
            {
                var capacityEntry = GetPropertyEntryValue("Capacity", entry);
                totalCapacity += ulong.Parse(capacityEntry);
            }

            // Page file sizes are summed over every page file, and their names are kept in the
            // same order.
            ulong totalPageFileSize = 0;
            var pageFileNames = new List<string>();
            foreach (var entry in pageFileContext)
            {
                var pageFile = GetPropertyEntryValue("AllocatedBaseSize", entry);
                pageFileNames.Add(GetPropertyEntryValue("Name", entry));
                totalPageFileSize += ulong.Parse(pageFile);
            }
            // AllocatedBaseSize is in megabytes, so the sum is scaled to bytes: 2048 becomes
            // 2147483648. The factor is computed as int and widened to ulong before the multiply.
            totalPageFileSize *= (1024 * 1024);

            var result = new MemoryInfo(totalCapacity, totalPageFileSize, pageFileNames);
            return result;
        }

        public MotherboardInfo ReadMotherboardInformation()
        {
            // Vendor, release date and version come from the first BIOS instance; board vendor,
            // model and name come from the first baseboard instance. The SMBIOS major and minor
            // versions also come from the BIOS.
            var result = new MotherboardInfo(
                GetFirstPropertyEntryValue("Manufacturer", biosContext),
                GetFirstPropertyEntryValue("ReleaseDate", biosContext),
                GetFirstPropertyEntryValue("SMBIOSBIOSVersion", biosContext),
                GetFirstPropertyEntryValue("Manufacturer", baseBoardContext),
                GetFirstPropertyEntryValue("Model", baseBoardContext),
                GetFirstPropertyEntryValue("Name", baseBoardContext),
                GetFirstPropertyEntryValue("SMBIOSMajorVersion", biosContext),
                GetFirstPropertyEntryValue("SMBIOSMinorVersion", biosContext));
            return result;
        }

        public OperatingSystemInfo ReadOperatingSystemInformation()
        {
            var userName = System.Environment.UserName;
            var userDomainName = System.Environment.UserDomainName;
            // The daylight or standard name is chosen by whether daylight saving is in effect at
            // the current local time.
            var currentTimeZoneName = System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(System.DateTime.Now)
                ? System.TimeZone.CurrentTimeZone.DaylightName
                : System.TimeZone.CurrentTimeZone.StandardName;
            // Locale is a hexadecimal LCID string: "0409" parses to 1033, which CultureInfo maps
            // to en-US. A missing Locale makes int.Parse throw.
            var localeProperty = GetFirstPropertyEntryValue("Locale", osContext);
            var currentLcid = new CultureInfo(int.Parse(localeProperty, NumberStyles.HexNumber));

            var result = new OperatingSystemInfo(
                GetFirstPropertyEntryValue("Caption", osContext),
                GetFirstPropertyEntryValue("Version", osContext),
                GetFirstPropertyEntryValue("BuildNumber", osContext),
                GetFirstPropertyEntryValue("Manufacturer", osContext),
                GetFirstPropertyEntryValue("WindowsDirectory", osContext),
                GetFirstPropertyEntryValue("SystemDirectory", osContext),
                GetFirstPropertyEntryValue("BootDevice", osContext),
                currentLcid,
                currentTimeZoneName,
                userName,
                userDomainName);
            return result;
        }

        /// <summary>
        /// All five values come from the first Win32_ComputerSystem instance; absent properties are
        /// passed on as null.
        /// </summary>
        public SystemInfo ReadSystemInformation()
        {
            var result = new SystemInfo(
                GetFirstPropertyEntryValue("Name", systemContext),
                GetFirstPropertyEntryValue("Manufacturer", systemContext),
                GetFirstPropertyEntryValue("Model", systemContext),
                GetFirstPropertyEntryValue("SystemType", systemContext),
                GetFirstPropertyEntryValue("SystemSKUNumber", systemContext));
            return result;
        }

        /// <summary>
        /// Reads only the first cached instance. When the class has no instances, the entry is null
        /// and the property lookup then throws.
        /// </summary>
        private static string GetFirstPropertyEntryValue(string propertyName, ManagementSearchContext managementSearchContext)
        {
            var entry = managementSearchContext.FirstOrDefault();
            return GetPropertyEntryValue(propertyName, entry);
        }

        /// <summary>
        /// Returns 0 when the property is absent, empty or not an int: "3200" gives 3200, while
        /// "abc" gives 0.
        /// </summary>
        private static int GetPropertyEntryNumercialValue(string propertyName, ManagementBaseObject managementBaseObject)
        {
            var value = GetPropertyEntryValue(propertyName, managementBaseObject);
            if (!string.IsNullOrEmpty(value) && int.TryParse(value, out int result))
            {
                return result;
            }
            return default(int);
        }

        private static string GetPropertyEntryValue(string propertyName, ManagementBaseObject managementBaseObject)
        {
            // A property whose value is null comes back as null, not as an empty string.
            return managementBaseObject[propertyName]?.ToString();
        }

        #endregion injecting method

        /// <summary>
        /// Wraps one WMI class and enumerates a list of its instances copied at construction, so
        /// repeated enumeration does not query WMI again.
        /// </summary>
        private class ManagementSearchContext : IDisposable, IEnumerable<ManagementBaseObject>
        {
            private readonly ManagementClass managementClass;
            private readonly ManagementObjectCollection managementObjectCollection;
            private readonly ICollection<ManagementBaseObject> tempCollection;

            public ManagementSearchContext(string key) : this(new ManagementClass(key))
            {
            }

            private ManagementSearchContext(ManagementClass managementClass)
            {
                this.managementClass = managementClass;
                managementObjectCollection = this.managementClass.GetInstances();
                // ToList enumerates the collection once here; every later enumeration reuses these
                // copied objects.
                tempCollection = managementObjectCollection.OfType<ManagementBaseObject>().ToList();
            }

            /// <summary>
            /// Empties the cached list first, then disposes the instance collection and the class.
            /// </summary>
            public void Dispose()
            {
                tempCollection?.Clear();
                managementObjectCollection?.Dispose();
                managementClass?.Dispose();
            }

            #region enumerable interface

            /// <summary>
            /// Enumerates the cached list, not the live WMI collection.
            /// </summary>
            public IEnumerator<ManagementBaseObject> GetEnumerator()
            {
                return tempCollection.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion enumerable interface
        }
    }
}

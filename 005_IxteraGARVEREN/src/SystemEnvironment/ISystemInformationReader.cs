/*
 * Contract for reading machine details: CPUs come back as a sequence, while memory, motherboard,
 * operating system and system details each come back as one object.
 */
namespace Ixtera.GARVEREN.SystemEnvironment
{
    using System.Collections.Generic;

    public interface ISystemInformationReader
    {
        IEnumerable<CentralProcessingUnitInfo> ReadCpuInformation();

        MemoryInfo ReadMemoryInformation();

        MotherboardInfo ReadMotherboardInformation();

        OperatingSystemInfo ReadOperatingSystemInformation();

        SystemInfo ReadSystemInformation();
    }
}

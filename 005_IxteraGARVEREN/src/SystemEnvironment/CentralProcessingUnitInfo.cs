/*
 * An immutable snapshot of processor figures. The values are taken once through the constructor
 * and exposed read-only, with no checks or conversion, so a zero or negative count is stored as
 * given.
 */
namespace Ixtera.GARVEREN.SystemEnvironment
{
    /// <summary>
    /// Implements System.Management Win32_CentralProcessingUnit http://msdn.microsoft.com/en-us/library/aa394373(v=VS.85).aspx
    /// </summary>
    public class CentralProcessingUnitInfo
    {
        #region Constructors

        public CentralProcessingUnitInfo(string name, int maxClockSpeed, int numberOfCores, int numberOfLogicalProcessors)
        {
            Name = name;
            MaxClockSpeed = maxClockSpeed;
            NumberOfCores = numberOfCores;
            NumberOfLogicalProcessors = numberOfLogicalProcessors;
        } 

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the number exactly as passed in; the class defines no unit and does no conversion.
        /// </summary>
        public int MaxClockSpeed { get; }

        /// <summary>
        /// Gets the name of the cpu.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the number of available cores of the cpu.
        /// </summary>
        public int NumberOfCores { get; }

        /// <summary>
        /// Gets the number of logical processors available to the cpu.
        /// </summary>
        public int NumberOfLogicalProcessors { get; }
        #endregion
    }
}

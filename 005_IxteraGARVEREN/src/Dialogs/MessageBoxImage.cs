/*
 * Icon choices in a System group and a Process group; only the Process group has alarm levels.
 * None has the value 0.
 */
namespace Ixtera.GARVEREN.Controls {
    public enum MessageBoxImage
    {
        None,
        SystemInfo,
        SystemQuestion,
        SystemWarning,
        SystemError,

        ProcessInfo,
        ProcessQuestion,
        ProcessWarning,

        ProcessError,
        ProcessHighHighAlarm,
        ProcessLowLowAlarm,
        ProcessHighAlarm,
        ProcessLowAlarm,

        // Names the message callers use for the system icons.
        Information = SystemInfo,
        Warning = SystemWarning,
        Error = SystemError
    }
}

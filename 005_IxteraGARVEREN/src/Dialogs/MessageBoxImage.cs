/*
 * Icon choices in a System group and a Process group; only the Process group has alarm levels.
 * None has the value 0.
 */
namespace Ixtera.GARVEREN.Dialogs {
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
        ProcessLowAlarm
    }
}

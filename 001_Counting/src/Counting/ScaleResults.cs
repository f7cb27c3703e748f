/*
 * Result codes and a reply container for scale requests: result reports success or failure, and
 * the reply text arrives in s.
 */
using System.IO.Ports;
using System.Timers;

namespace Counting
{
    public enum scaleError
    {
        SUCCESS,
        CAL_ACTIVE,
        CAL_NOT_ACTIVE,
        ERROR_EMPTY_COMPORT,
        ERROR_OPEN,
        ERROR_NOT_OPENED,
        ERROR_COMMAND,
        ERROR_FATAL,
        ERROR_ARGUMENT_INVALID = -100,
        ERROR_NO_WEIGHING_RESULT,
    };

    public struct scaleValue {
        public scaleError result;
        public int v32;
        public short v16;
        public string s;
    };
}

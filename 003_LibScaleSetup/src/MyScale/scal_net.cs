/*
 * Defines result codes for scale functions and a structure that pairs such a code with an Int32,
 * Int16 or string value.
 */
using System;

namespace MyScale
{
    public enum scaleError
    {
        SUCCESS = 0,            /*!< No error */

        CAL_ACTIVE,             /*!< Function interrupedt because calibration on-going */
        CAL_NOT_ACTIVE,

        /// <summary>
        /// Implicit values continue from SUCCESS = 0, so ERROR_EMPTY_COMPORT is 3 and ERROR_OTHER
        /// is 9. Inserting a member shifts every later code.
        /// </summary>
        ERROR_EMPTY_COMPORT,    /*!< COM port name is empty */
        ERROR_OPEN,             /*!< Opening the COM port failed */
        ERROR_NOT_OPENED,
        ERROR_COMMAND,
        ERROR_FATAL,
        ERROR_DEVICE,
        ERROR_OTHER,
        OK = SUCCESS,           /*!< Same as SUCCESS */
    }

    /**
     * Structure that holds a result for functions that return an integer (int32_t and int16_t).
     */

    public struct scaleValue
    {
        public scaleError         result;                   /*!< Return value */
        public Int32 v32;                               /*!< Return value if return type is int32_t */
        public Int16 v16;                               /*!< Return value if return type is int16_t */
        public string s;
    };
}

/*
 * Keeps a battery controller's voltage and a one-character mode in plain fields, with no range
 * check and no change notification. Callers set the voltage and mode through properties.
 * IdleCurrent forces the mode to 'i'.
 */
namespace LibScaleSetup
{
    /// <summary>
    /// This class represents the controlling arduino.
    /// </summary>
    public class Accumulator
    {
        #region Fields

        private double _accuVoltage;
        /// <summary>
        /// Holds '0' until Mode is set or IdleCurrent runs.
        /// </summary>
        private char _mode = '0';

        #endregion

        #region Propertys

        /// <summary>
        /// The new voltage value of the accumulator.
        /// </summary>
        public double AccuVoltage
        {
            get
            {
                return _accuVoltage;
            }
            set { _accuVoltage = value; }
        }

        public char Mode 
        { 
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                }
            }                               
        }

        #endregion

        #region Constructors

        public Accumulator()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Switches the accumulator into idle mode.
        /// </summary>
        public void IdleCurrent()
        {
            // Writes the field directly and skips the Mode setter, with the same result: mode 'i'.
            _mode = 'i';
        }

        #endregion
    }
}

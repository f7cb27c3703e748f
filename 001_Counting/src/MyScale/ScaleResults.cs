/*
 * Defines command result codes and a value struct that pairs one code with readings.
 */
namespace MyScale{
	// ur command result
	public enum scaleError{
		SUCCESS,
		CAL_ACTIVE,
		CAL_NOT_ACTIVE,
		ERROR_EMPTY_COMPORT,
		ERROR_OPEN,
		ERROR_NOT_OPENED,
		ERROR_COMMAND,
		ERROR_FATAL,
		ERROR_DEVICE,
		ERROR_OTHER
	};

	// scale value
	public struct scaleValue
	{
		/// <summary>
		/// Result code reported alongside the readings.
		/// </summary>
		public scaleError result;
		public int v32;
		public short v16;
		public string s;
	};
}

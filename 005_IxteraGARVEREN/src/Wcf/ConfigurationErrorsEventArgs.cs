 /*
  * Event data for a configuration error. It carries a message and, optionally, the exception
  * behind it. It is marked serializable, so it can be copied by value across application domains.
  */
 using System;
 
 namespace Ixtera.GARVEREN.Wcf
 {
    [Serializable]
    public class ConfigurationErrorsEventArgs : EventArgs
    {
        // ##### PROPERTIES #####

        /// <summary>
        /// Gets the exception (Exception).
        /// </summary>
        public Exception Exception
        {
            // This is set only by the two-argument constructor. It stays null when only a message
            // is given.
            get;
        }

        /// <summary>
        /// Gets or sets the message (String).
        /// </summary>
        public string Message { get; set; }

        // ##### METHODS #####

        /// <summary>Initializes a new instance of the ConfigurationErrorsEventArgs class.</summary>
        /// <param name="message">The message (String).</param>
        public ConfigurationErrorsEventArgs(string message)
        {
            Message = message;
        }

        /// <summary>Initializes a new instance of the ConfigurationErrorsEventArgs class.</summary>
        /// <param name="exception">The exception (Exception).</param>
        /// <param name="message">The message (String).</param>
        public ConfigurationErrorsEventArgs(Exception exception, string message):
          this(message)
        {
            Exception = exception;
        }
  }
}

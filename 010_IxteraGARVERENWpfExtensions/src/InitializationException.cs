using System;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// The application could not be started (e.g. no IApp was found); the exception facade lets it end the application.
    /// </summary>
    public class InitializationException : Exception
    {
        public InitializationException(string message)
            : base(message)
        {
        }
    }
}

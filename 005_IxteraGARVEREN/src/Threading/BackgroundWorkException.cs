/*
 * A serializable exception that wraps a failure from background work under a fixed message, with
 * the constructor that serialization needs.
 */
using System;
using System.Runtime.Serialization;

namespace Ixtera.GARVEREN.Threading
{
    [Serializable]
    public class BackgroundWorkException : Exception
    {
        public BackgroundWorkException(Exception innerException) : base("During background working an exception occured. See inner Exception for more details", innerException)
        {
        }

        protected BackgroundWorkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

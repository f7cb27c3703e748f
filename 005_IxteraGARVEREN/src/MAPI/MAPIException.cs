using System;
using System.Runtime.Serialization;

namespace Ixtera.GARVEREN.MAPI
{
    /// <summary>
    /// This exception is thrown if an Extended MAPI call returns an error result.
    /// </summary>
    [Serializable]
    public sealed class MAPIException
        : Exception
    {
        #region Constructors

        internal MAPIException(MAPIResult result)
            : base(string.Format("{0}", result))
        {
            ErrorCode = (int)result;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the error code as an integral value.
        /// </summary>
        public int ErrorCode { get; }

        #endregion

        #region Methods

        MAPIException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ErrorCode = info.GetInt32("ErrorCode");
        }

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> object with the parameter name and additional exception information.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", ErrorCode);
        }

        #endregion
    }
}

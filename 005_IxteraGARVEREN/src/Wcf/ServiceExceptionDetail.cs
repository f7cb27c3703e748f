/*
 * Serializable record of an exception's class, type, identifier and message. It is marked obsolete
 * in favour of specific fault details.
 */
using System;

namespace Ixtera.GARVEREN.Wcf
{
    [Serializable]
    [Obsolete("Use meaningful FaultDetails for your use cases!")]
    public class ServiceExceptionDetail
    {
        // ##### PROPERTIES #####
        public string Class { get; set;}

        public string ExceptionType { get; set;}

        public string ID { get; set;}

        public string Message { get; set;}
  }
}

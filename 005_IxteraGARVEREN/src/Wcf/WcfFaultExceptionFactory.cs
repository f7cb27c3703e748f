/*
 * Converts server-side exceptions into FaultException<ServiceExceptionDetail> for WCF clients, and
 * extracts message or stack text from exceptions caught on the client. When
 * Compatibility.ThrowLegacyServiceFaults is set, ThrowServiceFaultException wraps the exception in
 * a fault whose detail holds source, message and type, and whose reason is a text dump of the
 * whole inner-exception chain. Otherwise it rethrows the original exception. The dump depth lives
 * in a thread-static counter, so dumps on different threads keep separate indentation.
 */
using System;
using System.ServiceModel;
using System.Text;

namespace Ixtera.GARVEREN.Wcf
{
#pragma warning disable 1591
    [Obsolete("Use your own FaultContracts!")]
    public static class WcfFaultExceptionFactory
    {
        /// <summary>
        /// Current nesting depth of GetExceptionDetails on this thread; 0 between dumps.
        /// </summary>
        [ThreadStatic]
        private static int exceptionLevel;

        #region public_methods

        /// <summary>
        /// For a ServiceExceptionDetail fault, the detail's message is preferred over the fault's
        /// own text; for any other exception, its Message is returned.
        /// </summary>
        public static string GetServiceErrorMessage(Exception ex)
        {
            string result = string.Empty;
            if (ex is FaultException<ServiceExceptionDetail>)
            {
                FaultException<ServiceExceptionDetail> fault = ex as FaultException<ServiceExceptionDetail>;
                result = fault.Detail != null ? fault.Detail.Message : fault.Message;
            }
            else if (ex is CommunicationException)
            {
                result = ex.Message;
            }
            else
            {
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// For such faults the reason text is returned in place of a stack trace when present; in
        /// the legacy path that reason is the dump built by GetExceptionDetails.
        /// </summary>
        public static string GetServiceErrorStack(Exception ex)
        {
            string result = string.Empty;
            if (ex is FaultException<ServiceExceptionDetail>)
            {
                FaultException<ServiceExceptionDetail> fault = ex as FaultException<ServiceExceptionDetail>;
                result = fault.Reason != null ? fault.Reason.ToString() : fault.StackTrace;
            }
            else if (ex is CommunicationException)
            {
                result = ex.StackTrace;
            }
            else
            {
                result = ex.StackTrace;
            }

            return result;
        }


        /// <summary>
        /// Never returns normally. The non-legacy path rethrows e through ExceptionDispatchInfo,
        /// which keeps its original stack trace.
        /// </summary>
        public static void ThrowServiceFaultException(Exception e)
        {
            if (Compatibility.ThrowLegacyServiceFaults)
            {
                //.NET Backwards compatibility for MS:
                ServiceExceptionDetail error = CreateServerFault(e);
                StringBuilder sb = new StringBuilder();
                // Reset so the dump starts at level 1 with no indentation.
                exceptionLevel = 0;
                GetExceptionDetails(e, sb);
                FaultException<ServiceExceptionDetail> fault_exception = new FaultException<ServiceExceptionDetail>(error, sb.ToString());
                throw fault_exception;
            }
           
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
        }

        public static void ThrowServiceFaultException(ServiceExceptionDetail e)
        {
            FaultException<ServiceExceptionDetail> fault_exception = new FaultException<ServiceExceptionDetail>(e);
            throw fault_exception;            
        }
        #endregion

        #region private_member

        /// <summary>
        /// Null input throws ArgumentException before any fault is built.
        /// </summary>
        private static ServiceExceptionDetail CreateServerFault(Exception e)
        {
            if (e == null)
                throw new ArgumentException("parameter exception 'e' can not be null");

            ServiceExceptionDetail err = new ServiceExceptionDetail();
            err.ID = e.Source;
            err.Message = e.Message;
            // ToString gives the namespace-qualified type name, such as
            // System.InvalidOperationException.
            err.ExceptionType = e.GetType().ToString();
            err.Class = ReadClass(e);
            return err;

        }

        /// <summary>
        /// Appends one block per exception and recurses into InnerException, so the whole chain is
        /// written. Indentation is one tab fewer than the level: for an exception with one inner,
        /// the outer block is at level 1 with no tab and the inner block at level 2 with one tab.
        /// </summary>
        private static void GetExceptionDetails(Exception ex, StringBuilder sb)
        {
            exceptionLevel++;
            string indent = new string('\t', exceptionLevel - 1);
            sb.Append(indent + String.Format("*** Exception level {0} *** ", exceptionLevel) + GetNewLines(1));
            sb.Append(indent + "Exceptiontype: " + ex.GetType().Name + GetNewLines(1));
            sb.Append(indent + "HelpLine: " + ex.HelpLink + GetNewLines(1));
            sb.Append(indent + "Message: " + ex.Message + GetNewLines(1));
            sb.Append(indent + "Source: " + ex.Source + GetNewLines(1));
            sb.Append(indent + "StackTrace: " + ex.StackTrace + GetNewLines(1));
            sb.Append(indent + "TargetSite: " + ex.TargetSite + GetNewLines(1));

            Exception innerException = ex.InnerException;
            if (innerException != null)
            {
                GetExceptionDetails(innerException, sb);
                if (exceptionLevel > 1)
                {
                    innerException = innerException.InnerException;
                }
                else
                {
                    innerException = null;
                }
            }

            // Restores the caller's level, so after the outermost call the counter is back to 0.
            exceptionLevel--;
        }

        /// <summary>
        /// A count of 0 or less yields an empty string.
        /// </summary>
        private static string GetNewLines(int count)
        {
            string s = string.Empty;
            for (int i = 1; i <= count; i++)
            {
                s += Environment.NewLine;
            }

            return s;
        }

        /// <summary>
        /// Returns the text of a public property named Class when the exception's runtime type has
        /// one. It returns an empty string when the type has no such property or the property's
        /// value is null.
        /// </summary>
        private static string ReadClass(Exception ex)
        {
            String type = string.Empty;
            if (ex == null)
            {
                return type;
            }

            Type t = ex.GetType();
            var f = t.GetProperty("Class");

            if (f == null)
            {
                return type;
            }

            var classType = f.GetValue(ex);
            if (classType != null)
            {
                type = classType.ToString();
            }

            return type;
        }
        #endregion
    }
#pragma warning restore 1591
}

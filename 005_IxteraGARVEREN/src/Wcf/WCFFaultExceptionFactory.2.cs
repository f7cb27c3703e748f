/*
 * Turns exceptions into FaultException<ServiceExceptionDetail> and reads a message or stack text
 * back out of caught exceptions. ThrowServiceFaultException(Exception) fills the detail with the
 * exception's source, message and type. It also builds the fault reason by recursively writing the
 * exception and its inner exceptions, each indented by nesting depth. That depth lives in the
 * static exceptionLevel counter, which is kept separately per thread and which each throw resets
 * to zero first.
 */
namespace Ixtera.GARVEREN.WCF
{
    using System;
    using System.ServiceModel;
    using System.Text;


    public static class WCFFaultExceptionFactory
    {
        #region FIELDS

        /// <summary>
        /// Current recursion depth in GetExceptionDetails; it is 1 while the outermost exception is
        /// being written.
        /// </summary>
        [ThreadStatic]
        private static int exceptionLevel = 0;

        #endregion FIELDS

        #region METHODS

        /// <summary>
        /// Always throws and never returns normally. The fault reason is the formatted exception
        /// chain.
        /// </summary>
        public static void ThrowServiceFaultException(Exception e)
        {
            ServiceExceptionDetail serverFault = CreateServerFault(e);
            StringBuilder sb = new StringBuilder();
            // Resetting before the walk makes numbering start at level 1, even if an earlier walk
            // stopped partway.
            exceptionLevel = 0;
            GetExceptionDetails(e, sb);
            FaultException<ServiceExceptionDetail> customFaultException = new FaultException<ServiceExceptionDetail>(
                serverFault, sb.ToString());
            throw customFaultException;
        }

        /// <summary>
        /// The detail is thrown unchanged, with no formatted reason text.
        /// </summary>
        public static void ThrowServiceFaultException(ServiceExceptionDetail e)
        {
            FaultException<ServiceExceptionDetail> customFaultException = new FaultException<ServiceExceptionDetail>(
                e);
            throw customFaultException;
        }

        /// <summary>
        /// For the custom fault, Detail.Message is preferred, with the fault's own Message as the
        /// fallback. The CommunicationException branch and the final branch produce the same
        /// result.
        /// </summary>
        public static string GetServiceErrorMessage(Exception ex)
        {
            string msg = string.Empty;

            if (ex is FaultException<ServiceExceptionDetail>)
            {
                FaultException<ServiceExceptionDetail> fe = ex as FaultException<ServiceExceptionDetail>;
                if (fe != null)
                {
                    if (fe.Detail != null)
                    {
                        msg = fe.Detail.Message;
                    }
                    else
                    {
                        msg = fe.Message;
                    }
                }
            }
            else if (ex is CommunicationException)
            {
                msg = ex.Message;
            }
            else
            {
                msg = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// For the custom fault, this returns the Reason, which
        /// ThrowServiceFaultException(Exception) filled with the formatted chain, instead of the
        /// local stack trace.
        /// </summary>
        public static string GetServiceErrorStack(Exception ex)
        {
            string stackTrace = string.Empty;

            if (ex is FaultException<ServiceExceptionDetail>)
            {
                FaultException<ServiceExceptionDetail> fe = ex as FaultException<ServiceExceptionDetail>;
                if (fe != null)
                {
                    if (fe.Reason != null)
                    {
                        stackTrace = fe.Reason.ToString();
                    }
                    else
                    {
                        stackTrace = fe.StackTrace;
                    }
                }
            }
            else if (ex is CommunicationException)
            {
                stackTrace = ex.StackTrace;
            }
            else
            {
                stackTrace = ex.StackTrace;
            }
            return stackTrace;
        }

        private static ServiceExceptionDetail CreateServerFault(Exception e)
        {
            return new ServiceExceptionDetail()
            { ID = e.Source, Message = e.Message, ExceptionType = e.GetType().ToString() };
        }
        /// <summary>
        /// Trace for A wrapping B wrapping C: A is written at level 1 with no tab, B at level 2
        /// with one tab, and C at level 3 with two tabs. Back at level 1, the loop then stops.
        /// </summary>
        private static void GetExceptionDetails(Exception ex, StringBuilder sb)
        {
            //Count the exception level
            exceptionLevel++;

            // Example: level 3 gives two tab characters.
            string sLevel = new string('\t', exceptionLevel - 1);

            sb.Append(sLevel + String.Format("*** Exception level {0} *** ", exceptionLevel) + GetNewLines(1));
            sb.Append(sLevel + "Exceptiontype: " + ex.GetType().Name + GetNewLines(1));
            sb.Append(sLevel + "HelpLine: " + ex.HelpLink + GetNewLines(1));
            sb.Append(sLevel + "Message: " + ex.Message + GetNewLines(1));
            sb.Append(sLevel + "Source: " + ex.Source + GetNewLines(1));
            sb.Append(sLevel + "StackTrace: " + ex.StackTrace + GetNewLines(1));
            sb.Append(sLevel + "TargetSite: " + ex.TargetSite + GetNewLines(1));

            var innerEx = ex.InnerException;

            while (innerEx != null)
            {
                GetExceptionDetails(innerEx, sb);
                // At every level, the recursive call has already written the nested chain,
                // so the loop ends after one pass.
                innerEx = null;
            }

            // Count
            exceptionLevel--;
        }

        /// <summary>
        /// Gets the new lines.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        private static string GetNewLines(Int32 count)
        {
            // Joins count copies of Environment.NewLine; a count of zero or less returns an empty
            // string.
            string result = string.Empty;
            for (Int32 i = 1; i <= count; i++)
            {
                result = result + System.Environment.NewLine;
            }

            return result;
        }

        #endregion METHODS
    }
}

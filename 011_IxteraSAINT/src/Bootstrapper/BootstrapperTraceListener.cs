using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper
{
    /// <summary>
    /// Provides WiX toolset bootstrapper diagnostic tracing support.
    /// </summary>
    public sealed class BootstrapperTraceListener : TraceListener, IBootstrapperTraceListener
    {
        #region Static members

        static readonly Regex regex = new Regex("^",
            RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.Multiline);

        #endregion Static members

        #region Private members

        WeakReference reference;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Default constructor. Does not set an instance explicitly,
        /// but instead gets it from <see cref="BootstrapperReference.Current"/> when
        /// needed.
        /// </summary>
        public BootstrapperTraceListener()
        {
        }

        /// <summary>
        /// Uses the given bootstrapper instance explicitly.
        /// </summary>
        internal BootstrapperTraceListener(BootstrapperApplication bootstrapperApplication)
        {
            reference = new WeakReference(bootstrapperApplication);
        }

        #endregion Constructor

        #region TraceListener

        /// <summary>
        /// Traces object data passed from a <see cref="TraceSource"/> instance.
        /// </summary>
        /// <param name="eventCache">Information about the trace event.</param>
        /// <param name="source">Contains the name of the <see cref="TraceSource"/> source.</param>
        /// <param name="eventType">The <see cref="TraceEventType"/> value used to determine the log level.</param>
        /// <param name="id">The id of the event.</param>
        /// <param name="data">The object data passed by <see cref="TraceSource"/>.</param>
        public override void TraceData(TraceEventCache eventCache, string source,
            TraceEventType eventType, int id, object data)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType,
                id, null /* format */, null /* args */, data, null /* dataArray */))
            {
                return;
            }

            var builder = WriteHeader(source, eventType, id);
            builder.Append(data);
            WriteFooter(builder, eventCache);
            Write(eventType, builder.ToString());
        }

        /// <summary>
        /// Traces an array of objects passed from a <see cref="TraceSource"/> instance.
        /// </summary>
        /// <param name="eventCache">Information about the trace event.</param>
        /// <param name="source">Contains the name of the <see cref="TraceSource"/> source.</param>
        /// <param name="eventType">The <see cref="TraceEventType"/> value used to determine the log level.</param>
        /// <param name="id">The id of the event.</param>
        /// <param name="data">The object data passed by <see cref="TraceSource"/>.</param>
        public override void TraceData(TraceEventCache eventCache, string source,
            TraceEventType eventType, int id, params object[] data)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType,
                id, null /* format */, null /* args */, null /* data */, data))
            {
                return;
            }

            var builder = WriteHeader(source, eventType, id);
            var str = string.Join(", ", data.Where(it => it != null));
            builder.Append(str);
            WriteFooter(builder, eventCache);
            Write(eventType, builder.ToString());
        }

        /// <summary>
        /// Traces a message passed from a <see cref="TraceSource"/>.
        /// </summary>
        /// <param name="eventCache">Information about the trace event.</param>
        /// <param name="source">Contains the name of the <see cref="TraceSource"/> source.</param>
        /// <param name="eventType">The <see cref="TraceEventType"/> value used to determine the log level.</param>
        /// <param name="id">The id of the event.</param>
        /// <param name="message">The literal message.</param>
        public override void TraceEvent(TraceEventCache eventCache, string source,
            TraceEventType eventType, int id, string message)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType,
                id, message, null /* args */, null /* data */, null /* dataArray */))
            {
                return;
            }

            var builder = WriteHeader(source, eventType, id);
            builder.Append(message);

            WriteFooter(builder, eventCache);
            Write(eventType, builder.ToString());
        }

        /// <summary>Writes a formatted string passed from a <see cref="TraceSource"/>.</summary>
        /// <param name="eventCache">Information about the trace event.</param>
        /// <param name="source">Contains the name of the <see cref="TraceSource"/> source.</param>
        /// <param name="eventType">The <see cref="TraceEventType"/> value used to determine the log level.</param>
        /// <param name="id">The id of the event.</param>
        /// <param name="format">The format string.</param>
        /// <param name="args">The parameters to use in the format.</param>
        public override void TraceEvent(TraceEventCache eventCache, string source,
            TraceEventType eventType, int id, string format, params object[] args)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType,
                id, format, args, null /* data */, null /* dataArray */))
            {
                return;
            }

            var builder = WriteHeader(source, eventType, id);
            if (args == null)
            {
                builder.Append(format);
            }
            else
            {
                builder.AppendFormat(format, args);
            }

            WriteFooter(builder, eventCache);
            Write(eventType, builder.ToString());
        }

        /// <summary>
        /// Writes a message to the Engine.Log.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public override void Write(string message)
        {
            Write(TraceEventType.Information, message);
        }

        /// <summary>
        /// Writes a line to the Engine.Log.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public override void WriteLine(string message)
        {
            Write(message);
        }

        #endregion TraceListener

        #region IBootstrapperTraceListener

        BootstrapperApplication IBootstrapperTraceListener.Bootstrapper
        {
            get => reference?.Target as BootstrapperApplication;
            set => reference = new WeakReference(value);
        }

        #endregion IBootstrapperTraceListener

        #region Private members

        private LogLevel GetLogLevel(TraceEventType type)
        {
            switch (type)
            {
                case TraceEventType.Critical:
                case TraceEventType.Error:
                case TraceEventType.Warning:
                    return LogLevel.Error;
                case TraceEventType.Verbose:
                    return LogLevel.Verbose;
                case TraceEventType.Information:
                case TraceEventType.Start:
                case TraceEventType.Stop:
                case TraceEventType.Suspend:
                case TraceEventType.Resume:
                case TraceEventType.Transfer:
                    return LogLevel.Standard;
                default:
                    return LogLevel.None;
            }
        }

        private bool IsEnabled(TraceOptions opts)
        {
            return TraceOutputOptions.HasFlag(opts);
        }

        private void Write(TraceEventType type, string message)
        {
            var bootstrapperApplication = (reference != null ? reference.Target : BootstrapperReference.Current)
                as BootstrapperApplication;
            if (reference == null && bootstrapperApplication != null)
            {
                reference = new WeakReference(bootstrapperApplication);
            }

            if (bootstrapperApplication == null)
            {
                return;
            }

            var logLevel = GetLogLevel(type);
            if (IndentLevel > 0 && IndentLevel > 0)
            {
                var indent = new string(' ', IndentSize * IndentLevel);
                message = regex.Replace(message ?? string.Empty, indent);
                bootstrapperApplication.Engine.Log(logLevel, message);
            }
            else
            {
                bootstrapperApplication.Engine.Log(logLevel, message);
            }
        }

        private void WriteFooter(StringBuilder sb, TraceEventCache eventCache)
        {
            if (eventCache == null)
            {
                return;
            }

            IndentLevel++;
            if (IsEnabled(TraceOptions.ProcessId))
            {
                sb.AppendLine().Append("ProcessId=" + eventCache.ProcessId);
            }

            if (IsEnabled(TraceOptions.LogicalOperationStack))
            {
                sb.AppendLine().Append("LogicalOperationStack=");
                sb.Append(string.Join(", ", eventCache.LogicalOperationStack.Cast<object>()));
            }

            if (IsEnabled(TraceOptions.ThreadId))
            {
                sb.AppendLine().Append("ThreadId=" + eventCache.ThreadId);
            }

            if (IsEnabled(TraceOptions.DateTime))
            {
                sb.AppendLine().Append("DateTime=" + eventCache.DateTime.ToString("o", CultureInfo.InvariantCulture));
            }

            if (IsEnabled(TraceOptions.Timestamp))
            {
                sb.AppendLine().Append("Timestamp=" + eventCache.Timestamp);
            }

            if (IsEnabled(TraceOptions.Callstack))
            {
                sb.AppendLine().Append("Callstack=" + eventCache.Callstack);
            }

            IndentLevel--;
        }

        private StringBuilder WriteHeader(string source, TraceEventType eventType, int id)
        {
            var format = string.Format(CultureInfo.InvariantCulture, "{0} {1}: {2} : ",
                source, eventType.ToString(), id.ToString(CultureInfo.InvariantCulture));

            return new StringBuilder(format);
        }

        #endregion Private members
    }
}

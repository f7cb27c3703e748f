using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Ixtera.GARVEREN.ExceptionHandling
{
    /// <summary>
    /// Builds a readable report of an exception, its inner exceptions and the context it occurred in.
    /// </summary>
    public abstract class ExceptionFormatter
    {
        /// <summary>
        /// Gets the context the last formatted exception occurred in (machine, time, application domain, identities).
        /// </summary>
        public NameValueCollection AdditionalInfo { get; } = new NameValueCollection();

        /// <summary>
        /// Formats the exception and fills <see cref="AdditionalInfo"/>.
        /// </summary>
        /// <param name="exception">The exception to format.</param>
        /// <returns>The report.</returns>
        public string Format(Exception exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            this.AdditionalInfo.Clear();
            this.AdditionalInfo.Add("MachineName", Environment.MachineName);
            this.AdditionalInfo.Add("TimeStamp", DateTime.UtcNow.ToString(CultureInfo.CurrentCulture));
            this.AdditionalInfo.Add("AppDomainName", AppDomain.CurrentDomain.FriendlyName);
            this.AdditionalInfo.Add("ThreadIdentity", Thread.CurrentPrincipal?.Identity?.Name ?? string.Empty);
            this.AdditionalInfo.Add("WindowsIdentity", Environment.UserName);

            var builder = new StringBuilder();
            this.WriteAdditionalInfo(builder, this.AdditionalInfo);
            for (var current = exception; current != null; current = current.InnerException)
            {
                this.WriteException(builder, current, current != exception);
            }

            return builder.ToString();
        }

        /// <summary>Writes the context of the exception.</summary>
        protected abstract void WriteAdditionalInfo(StringBuilder builder, NameValueCollection additionalInfo);

        /// <summary>Writes one exception of the chain.</summary>
        protected abstract void WriteException(StringBuilder builder, Exception exception, bool isInner);
    }

    /// <summary>
    /// Formats an exception as plain text, one "name: value" line per detail.
    /// </summary>
    public class TextExceptionFormatter : ExceptionFormatter
    {
        protected override void WriteAdditionalInfo(StringBuilder builder, NameValueCollection additionalInfo)
        {
            builder.AppendLine("General Information");
            foreach (string key in additionalInfo.AllKeys)
            {
                builder.Append(key).Append(": ").AppendLine(additionalInfo[key]);
            }
        }

        protected override void WriteException(StringBuilder builder, Exception exception, bool isInner)
        {
            builder.AppendLine();
            builder.AppendLine(isInner ? "Inner Exception" : "Exception Information");
            builder.AppendLine("---------------------");
            builder.Append("Type: ").AppendLine(exception.GetType().AssemblyQualifiedName);
            builder.Append("Message: ").AppendLine(exception.Message);
            builder.Append("Source: ").AppendLine(exception.Source);
            builder.Append("TargetSite: ").AppendLine(exception.TargetSite?.ToString());
            foreach (DictionaryEntry entry in exception.Data)
            {
                builder.Append("Data ").Append(entry.Key).Append(": ").AppendLine(Convert.ToString(entry.Value, CultureInfo.CurrentCulture));
            }

            builder.AppendLine("StackTrace:");
            builder.AppendLine(exception.StackTrace ?? string.Empty);
        }
    }
}

/*
 * Throws and catches a nested exception so that it carries a stack trace, then adds one data entry
 * to it. The exception is formatted through the base ExceptionFormatter type. The assertions check
 * that the text holds each message with outer before inner, the type's assembly-qualified name,
 * the data entry, this test method taken from the stack trace, and the machine name. The same
 * Format call also stores that machine name in AdditionalInfo.
 */
using System;
using Ixtera.GARVEREN.ExceptionHandling;
using Xunit;

namespace Ixtera.Tests.App
{
    public class ExceptionFormatterTests
    {
        [Fact]
        public void TextHoldsTheExceptionChainAndItsContext()
        {
            Exception exception;
            try
            {
                // The exception is really thrown rather than just constructed, so its stack trace
                // is filled in; the name check below depends on that.
                throw new InvalidOperationException("outer", new ArgumentException("inner"));
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            exception.Data["Scale"] = "COM3";
            var formatter = new TextExceptionFormatter();

            // The cast makes the call go to Format as declared on the base ExceptionFormatter
            // type.
            var text = ((ExceptionFormatter)formatter).Format(exception);

            Assert.Contains("Message: outer", text);
            Assert.Contains(typeof(InvalidOperationException).AssemblyQualifiedName, text);
            Assert.Contains("Data Scale: COM3", text);
            Assert.Contains(nameof(TextHoldsTheExceptionChainAndItsContext), text);
            // The inner exception follows the outer one.
            Assert.True(text.IndexOf("Message: inner", StringComparison.Ordinal) > text.IndexOf("Message: outer", StringComparison.Ordinal));
            // The context the facade logs is filled by the same call.
            Assert.Equal(Environment.MachineName, formatter.AdditionalInfo["MachineName"]);
            Assert.Contains("MachineName: " + Environment.MachineName, text);
        }
    }
}

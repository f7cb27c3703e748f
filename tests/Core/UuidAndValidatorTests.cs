/*
 * Checks name-based version 5 UUIDs against known results. It also tests the integer, decimal and
 * hex text validators on limits, signs, separators and digit counts. The validators run under the
 * invariant culture so that the decimal separator is a period.
 */
using System;
using System.Globalization;
using System.Threading;
using Ixtera.GARVEREN.Uuid.v5;
using Ixtera.GARVEREN.Validation;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class UuidAndValidatorTests
    {
        [Fact]
        public void UuidV5FollowsRfc4122()
        {
            Assert.Equal(new Guid("886313e1-3b8a-5372-9b90-0c9aee199e5d"), UuidGenerator.CreateUuid(KnownNamespaceId.Dns, "python.org"));
            // An empty namespace stands for the OID namespace.
            Assert.Equal(new Guid("d720e32d-4765-5177-b65b-42dd7f6e6445"), UuidGenerator.CreateUuid(Guid.Empty, "a"));
            // An empty name is refused with ArgumentNullException, the same as a missing one.
            Assert.Throws<ArgumentNullException>(() => UuidGenerator.CreateUuid(UuidGenerator.NamespaceDns, ""));
        }

        [Fact]
        public void NumberValidatorsKeepLimitsSignsAndDecimals()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Parsing follows the current culture; under the invariant culture "." is the decimal
            // separator, which makes "1,000" below invalid.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.True(Int32Validator.IsValidInteger("42", 0, 100));
                Assert.False(Int32Validator.IsValidInteger("101", 0, 100));
                Assert.False(Int32Validator.IsValidInteger("+5"));
                Assert.False(Int32Validator.IsValidInteger("-0"));
                // A lone minus passes as an entry still being typed only when the lower limit
                // allows negatives: a limit of -5 lets it pass and 0 does not.
                Assert.True(Int32Validator.IsValidInteger("-", -5));
                Assert.False(Int32Validator.IsValidInteger("-", 0));

                // The last argument caps the decimal places: with 2, "-1.25" passes and "1.255"
                // fails, and with 0 any fraction fails.
                Assert.True(DecimalValidator.IsValidDecimalWithLeadingSignAndDecimalSeparator("-1.25", -2m, 2m, 2));
                Assert.False(DecimalValidator.IsValidDecimalWithLeadingSignAndDecimalSeparator("1.255", null, null, 2));
                Assert.False(DecimalValidator.IsValidDecimalWithLeadingSignAndDecimalSeparator("1.5", null, null, 0));
                Assert.False(DecimalValidator.IsValidDecimalWithLeadingSignAndDecimalSeparator("1,000"));
                // A lone separator passes as an entry still being typed, even though 0.5 is the
                // lower limit.
                Assert.True(DecimalValidator.IsValidDecimalWithLeadingSignAndDecimalSeparator(".", 0.5m, 10m));

                Assert.True(HexValidator.IsValidHex("0x1aF"));
                // A prefix with no digits fails, and so does a character outside 0-9 and A-F.
                Assert.False(HexValidator.IsValidHex("0x"));
                Assert.False(HexValidator.IsValidHex("12G"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

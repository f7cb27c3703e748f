using Ixtera.GARVEREN.WpfExtensions.Controls;
using Xunit;

namespace Ixtera.Tests.App
{
    public class PasswordRulesTests
    {
        [Theory]
        [InlineData("", 0, true)]        // no minimum length asked for
        [InlineData("abc", 4, false)]    // too short
        [InlineData(" abc ", 4, false)]  // blanks around do not count
        [InlineData("abcd", 4, true)]
        [InlineData("   ", 1, false)]
        public void MinimumLength(string password, int minLength, bool valid)
        {
            Assert.Equal(valid, PasswordRules.IsValid(password, minLength));
        }

        [Theory]
        [InlineData("old1", "new1", "new1", true)]
        [InlineData("same", "same", "same", false)]   // the new password must differ from the old one
        [InlineData("old1", "new1", "new2", false)]   // the confirmation must equal the new password
        public void NewPasswordDiffersAndIsConfirmed(string oldPassword, string newPassword, string confirmation, bool confirmed)
        {
            Assert.Equal(confirmed, PasswordRules.IsChangeConfirmed(oldPassword, newPassword, confirmation));
        }
    }
}

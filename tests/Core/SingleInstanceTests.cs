/*
 * Checks that a named single-instance lifetime lets in only its first holder while that holder
 * lives, and that argument lookup matches a key exactly and not by suffix.
 */
using System;
using Ixtera.GARVEREN.Externals;
using Ixtera.GARVEREN.Infrastructure;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class SingleInstanceTests
    {
        [Fact]
        public void OneHolderIsLetInAndASecondIsRefusedWhileTheFirstLives()
        {
            // A fresh GUID suffix makes the name unique to this run, so no other process or
            // earlier test can already hold it.
            var id = "Ixtera.Tests." + Guid.NewGuid().ToString("N");
            using (var first = new SingleInstanceLifetime(id))
            {
                Assert.True(first.IsFirstInstance);
                using (var second = new SingleInstanceLifetime(id))
                {
                    Assert.False(second.IsFirstInstance);
                }
            }
        }

        [Fact]
        public void ExtractArgumentReturnsTheValueOfTheExactKey()
        {
            var arguments = new ProcessArguments();
            // "olduserid" ends in "userid" and comes first, so the lookup has to match the whole
            // key to return "anna" rather than "ben".
            arguments.AddArgument("olduserid", "ben");
            arguments.AddArgument("userid", "anna");

            Assert.Equal("anna", ProcessArguments.ExtractArgument(arguments.ToString().Split(' '), "userid"));
        }
    }
}

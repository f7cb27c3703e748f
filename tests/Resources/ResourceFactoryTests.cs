using Ixtera.GARVEREN.Resources;
using Xunit;

namespace Ixtera.Tests.Resources
{
    public class ResourceFactoryTests
    {
        [Fact]
        public void StringKeyGivesItsTextAndAMissingKeyGivesNull()
        {
            Assert.Equal("A caption for the Close Command.",
                ResourceFactory.GetStringResource(StringResourceKeys.AboutDialog_Caption_CommandClose));
            // A key that the resources lack takes the same path as an empty text: null.
            Assert.Null(ResourceFactory.GetStringResource("NoSuchKey"));
        }
    }
}

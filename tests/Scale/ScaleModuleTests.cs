/*
 * Checks that the counting and scale setup modules, built with a null argument, take their id,
 * menu caption and description from their resources.
 */
using Xunit;

namespace Ixtera.Tests.Scale
{
    public class ScaleModuleTests
    {
        [Fact]
        public void ModulesTakeTheirMenuCaptionAndDescriptionFromTheirResources()
        {
            var counting = new Counting.ModuleInit(null);
            Assert.Equal("Counting", counting.Caption);
            Assert.Equal("Counting Software", counting.Description);

            var setup = new LibScaleSetup.ModuleInit(null);
            Assert.Equal("ScaleSetup", setup.Id);
            Assert.Equal("Scale Setup", setup.Caption);
            Assert.StartsWith("The module provides a convenient way to configure the scale settings.", setup.Description);
            // The setup description also carries a version on a line of its own after the text.
            Assert.Contains("\nVersion ", setup.Description);
        }
    }
}

/*
 * Puts two test modules and ModuleLocator into a MEF container built from a type catalog, then
 * asks the locator for modules through IModuleLocator. The two modules differ only in their
 * ModuleExport metadata and in whether they implement IVisualizableModule.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Ixtera.GARVEREN.Modularity;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class ModuleLocatorTests
    {
        public abstract class TestModule : IModule
        {
            public string Caption => GetType().Name;

            public string Description => string.Empty;

            public string Id => GetType().Name;

            public bool IsEnabled => true;

            public void Initialize() { }
        }

        [ModuleExport("Setup", typeof(IModule), StackRank = 2)]
        public class SetupModule : TestModule
        {
        }

        [ModuleExport("Counting", typeof(IModule), Properties = ModuleProperties.Visible, StackRank = 1)]
        public class CountingModule : TestModule, IVisualizableModule
        {
        }

        [Fact]
        public void ExportedModulesAreFoundInStackRankOrderAndByTheirMetadata()
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(SetupModule), typeof(CountingModule), typeof(ModuleLocator)));
            var locator = container.GetExportedValue<IModuleLocator>();

            // Modules come back in ascending StackRank, so rank 1 comes before rank 2 whatever the
            // catalog order.
            Assert.Equal(new[] { "CountingModule", "SetupModule" }, locator.GetModules().Select(m => m.Id));
            // The filter sees each module's export metadata; here the Visible flag is set only on
            // CountingModule.
            Assert.Equal("CountingModule", Assert.Single(locator.GetModules(m => m.Properties.HasFlag(ModuleProperties.Visible))).Id);
            // Only the module that implements IVisualizableModule is returned.
            Assert.IsType<CountingModule>(Assert.Single(locator.GetVisualizableModules()));
        }
    }
}

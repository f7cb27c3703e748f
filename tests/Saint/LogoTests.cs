/*
 * Checks that each LogoType member has an image compiled into the assembly's WPF resources. It
 * reads the entry names from the assembly's .g.resources stream and looks for images/<member>.png.
 */
using System;
using System.Collections;
using System.Linq;
using System.Resources;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels;
using Xunit;

namespace Ixtera.Tests.Saint
{
    public class LogoTests
    {
        [Fact]
        public void EveryLogoTypeHasItsImageAmongTheAssemblysResources()
        {
            var assembly = typeof(LogoType).Assembly;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
            {
                // Keys in the compiled .g.resources stream are lower-case paths, which is why each
                // member name is lowered before the lookup.
                var names = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToList();
                // MainWindow.xaml's logo triggers point at Images/<member>.png.
                foreach (var logo in Enum.GetNames(typeof(LogoType)))
                    Assert.Contains("images/" + logo.ToLowerInvariant() + ".png", names);
            }
        }
    }
}

using System.Runtime.CompilerServices;
using Ixtera.SAINT.Bootstrapper;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// Burn's host finds the bootstrapper application of this assembly through this attribute.
[assembly: BootstrapperApplication(typeof(WixBootstrapper))]
[assembly: InternalsVisibleTo("Ixtera.Tests")]

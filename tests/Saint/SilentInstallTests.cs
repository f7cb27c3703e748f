/*
 * Runs SilentInstall against the in-memory Burn engine with no display. The theory feeds in a
 * package exit code and restart request, then checks the returned status, the reported restart and
 * whether the package ends up present. Other tests check two cases. A downgrade is refused before
 * anything is installed, and the plan keeps only the packages of the chosen install type.
 */
using System;
using System.Linq;
using Ixtera.SAINT.Bootstrapper;
using Ixtera.SAINT.Bootstrapper.Ui.Builders;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;

namespace Ixtera.Tests.Saint
{
    /// <summary>
    /// SAINT's silent install (no UI) against the Burn stand-in, and the install type's packages in the plan.
    /// </summary>
    public class SilentInstallTests
    {
        /// <summary>
        /// Given to the Client package as its exit code, this value comes back unchanged as the
        /// install status.
        /// </summary>
        private const int InstallFailure = unchecked((int)0x80070643);

        [Theory]
        [InlineData(0, ApplyRestart.None, 0, ApplyRestart.None)]
        [InlineData(0, ApplyRestart.RestartRequired, 0, ApplyRestart.RestartRequired)]
        [InlineData(InstallFailure, ApplyRestart.None, InstallFailure, ApplyRestart.None)]
        public void SilentInstallAppliesTheBundle(int exitCode, ApplyRestart restart, int expectedStatus, ApplyRestart expectedRestart)
        {
            var bundle = new BurnEngine.BundleDescription();
            bundle.Packages.Add(new BurnEngine.BundlePackage("Server"));
            // Only Client, at index 1, gets the scripted exit code and restart, which is why the
            // state check below reads Packages[1].
            bundle.Packages.Add(new BurnEngine.BundlePackage("Client") { ExitCode = exitCode, Restart = restart });
            var engine = new BurnEngine.Engine(bundle);
            var application = (WixBootstrapper)engine.CreateApplication(LaunchAction.Install, Display.None);

            var silentInstall = new SilentInstall(application);
            var status = silentInstall.Install();

            Assert.Equal(expectedStatus, status);
            Assert.Equal(expectedRestart, silentInstall.ApplyRestart);
            // A zero exit code leaves the package Present and a failing one leaves it Absent.
            Assert.Equal(exitCode == 0 ? PackageState.Present : PackageState.Absent, bundle.Packages[1].State);
        }

        [Fact]
        public void SilentInstallRefusesADowngrade()
        {
            var bundle = new BurnEngine.BundleDescription();
            bundle.Packages.Add(new BurnEngine.BundlePackage("Server"));
            // A related bundle that the plan marks as a downgrade makes the install return 1638
            // without installing anything, so Server stays Absent.
            bundle.RelatedBundles.Add(new BurnEngine.RelatedBundle("{0D3C9E5A-2B6F-4E61-8C1A-9A1F4E7D2C11}", new Version(2, 0, 0, 0), RelatedOperation.Downgrade));
            var engine = new BurnEngine.Engine(bundle);
            var application = (WixBootstrapper)engine.CreateApplication(LaunchAction.Install, Display.None);

            Assert.Equal(1638, new SilentInstall(application).Install());
            Assert.Equal(PackageState.Absent, bundle.Packages[0].State);
        }

        [Fact]
        public void PlanLeavesOutThePackagesOutsideTheChosenInstallType()
        {
            var bundle = new BurnEngine.BundleDescription();
            bundle.Packages.Add(new BurnEngine.BundlePackage("Server"));
            bundle.Packages.Add(new BurnEngine.BundlePackage("Client"));
            bundle.Packages.Add(new BurnEngine.BundlePackage("Tools"));
            var engine = new BurnEngine.Engine(bundle);
            var application = (WixBootstrapper)engine.CreateApplication(LaunchAction.Install, Display.None);
            // Each install type lists its packages: Tools is in both, Server only in the server
            // type and Client only in the client type.
            var welcomePage = new WelcomePageBuilder()
                .AddInstallationType("Client", InstallType.Client, "Client", "Tools")
                .AddInstallationType("Server", InstallType.Server, "Server", "Tools");

            // PrepareResume is called before the server type is chosen. The install then leaves
            // Client out of the plan and records Server in SaintInternalInstallType.
            welcomePage.PrepareResume(application);
            ((IBootstrapperInternal)application).SetPackagesToInstall(InstallType.Server);

            Assert.Equal(0, new SilentInstall(application).Install());
            Assert.Equal(new[] { "Server", "Tools" }, bundle.Packages.Where(it => it.State == PackageState.Present).Select(it => it.Id));
            Assert.Equal("Server", engine["SaintInternalInstallType"]);
        }
    }
}

/*
 * Runs SAINT's bootstrapper pieces against an in-memory Burn engine. Command-line arguments set
 * bundle variables. Changed variables go to XML, with hidden ones encrypted, and are read back
 * into a new engine. Old MFCS settings are carried into the variables. Bundle data is read from a
 * sample file. The welcome page's EULA check, the prerequisite validators and the error-text
 * lookup are also tried. Each test builds its own engine, so no variable state crosses from one
 * test to another.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Ixtera.SAINT.Bootstrapper;
using Ixtera.SAINT.Bootstrapper.Engine;
using Ixtera.SAINT.Bootstrapper.Legacy;
using Ixtera.SAINT.Bootstrapper.Ui.Builders;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Validation;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Resources;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;

namespace Ixtera.Tests.Saint
{
    /// <summary>
    /// SAINT's engine side: variables, settings, bundle data and error texts, with the application created by the Burn stand-in.
    /// </summary>
    public class SaintEngineTests
    {
        /// <summary>
        /// The sample files are read from beside the test binaries, so they have to be copied to
        /// the output folder.
        /// </summary>
        private static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Saint", "Data");

        private static WixBootstrapper CreateApplication(BurnEngine.Engine engine)
        {
            // The engine creates the application for an install launch, and the cast exposes
            // WixBootstrapper's own members.
            return (WixBootstrapper)engine.CreateApplication(LaunchAction.Install);
        }

        [Fact]
        public void CommandLineArgumentsSetTheBundlesVariables()
        {
            var engine = new BurnEngine.Engine(new BurnEngine.BundleDescription());
            engine["InstallFolder"] = @"C:\Program Files\Ixtera";
            engine["AllowVirtualTest"] = "no";
            var application = CreateApplication(engine);

            // Both "/" and "-" prefixes work and names match regardless of case. A bare switch
            // sets "yes". A name the engine does not already hold, such as Unknown, is not
            // created.
            application.SetArgumentVariables(WixBootstrapper.ParseArguments(new[] { @"/InstallFolder=D:\Apps", "-allowvirtualtest", "/burn.log=x.log", "/Unknown=1" }));

            Assert.Equal(@"D:\Apps", engine["InstallFolder"]);
            Assert.Equal("yes", engine["AllowVirtualTest"]);
            Assert.Null(engine["Unknown"]);
        }

        [Fact]
        public void SetupVariablesArePersistedWithHiddenOnesEncryptedAndRestored()
        {
            var engine = new BurnEngine.Engine(new BurnEngine.BundleDescription());
            engine["InstallFolder"] = @"C:\Old";
            var variables = new EngineWrapper(CreateApplication(engine));
            // Writing through the wrapper records the name as changed, while
            // DefaultStringVariables keeps the engine's earlier value, C:\Old.
            variables.StringVariables["InstallFolder"] = @"D:\New";
            // Marking the name hidden before writing it lists it in ChangedHiddenVariableNames and
            // not in ChangedVariableNames. Otherwise the second loop would write the password in
            // plain text.
            variables.MarkHidden("SqlConnectionString");
            variables.StringVariables["SqlConnectionString"] = "Server=localhost;Password=secret";

            // as WixBootstrapper.SerializeWixVariables writes SetupSettings.xml
            var persisted = new PersistedWixVariables();
            foreach (var name in variables.ChangedHiddenVariableNames)
            {
                persisted.AddWixVariable(name, Crypting.Encrypt(variables.StringVariables[name]), true);
            }

            foreach (var name in variables.ChangedVariableNames)
            {
                persisted.AddWixVariable(name, variables.StringVariables[name], false);
            }

            var serializer = new XmlSerializer(typeof(PersistedWixVariables));
            var file = new StringWriter();
            serializer.Serialize(file, persisted);
            // Only the encrypted form of the hidden value reaches the XML.
            Assert.DoesNotContain("secret", file.ToString());
            Assert.Equal(@"C:\Old", variables.DefaultStringVariables["InstallFolder"]);

            var nextEngine = new BurnEngine.Engine(new BurnEngine.BundleDescription());
            var nextApplication = CreateApplication(nextEngine);
            ((PersistedWixVariables)serializer.Deserialize(new StringReader(file.ToString()))).Restore(nextApplication);

            // Restore decrypts hidden entries and writes every value into the new engine, which
            // again keeps hidden and plain changed names apart.
            Assert.Equal(@"D:\New", nextEngine["InstallFolder"]);
            Assert.Equal("Server=localhost;Password=secret", nextEngine["SqlConnectionString"]);
            var restored = (IChangedVariablesProvider)((IBootstrapper)nextApplication).Engine;
            Assert.Equal(new[] { "SqlConnectionString" }, restored.ChangedHiddenVariableNames);
            Assert.Equal(new[] { "InstallFolder" }, restored.ChangedVariableNames);
        }

        [Fact]
        public void MfcsMigrationCarriesTheOldSettingsIntoTheVariables()
        {
            var engine = new BurnEngine.Engine(new BurnEngine.BundleDescription());
            var variables = new EngineWrapper(CreateApplication(engine));
            // The old MFCS file holds the SQL password encrypted with the same Crypting scheme
            // that is used for hidden variables.
            var oldFile = "<MfcsSettings><InstallFolder>C:\\Mfcs</InstallFolder><SqlInstance>MFCS</SqlInstance>" +
                          "<SqlPassword>" + Crypting.Encrypt("pw") + "</SqlPassword><SqlServerName>localhost</SqlServerName><SqlUser>sa</SqlUser></MfcsSettings>";

            var settings = (MfcsSettings)new XmlSerializer(typeof(MfcsSettings)).Deserialize(new StringReader(oldFile));
            // Restore sets the install type to ClientServer and builds SqlConnectionString from
            // server, instance, user and password. The data source joins server and instance as
            // localhost\MFCS.
            settings.Restore(variables);

            Assert.Equal("ClientServer", engine["SaintInternalInstallType"]);
            Assert.Equal(@"C:\Mfcs", engine["InstallFolder"]);
            var connection = new System.Data.SqlClient.SqlConnectionStringBuilder((string)engine["SqlConnectionString"]);
            Assert.Equal(@"localhost\MFCS", connection.DataSource);
            Assert.Equal("sa", connection.UserID);
            Assert.Equal("pw", connection.Password);
        }

        [Fact]
        public void MfcsMigrationOfADefaultInstanceNamesTheServerAlone()
        {
            var engine = new BurnEngine.Engine(new BurnEngine.BundleDescription());
            var variables = new EngineWrapper(CreateApplication(engine));
            // An empty SqlInstance and no SqlUser give a connection string that names only the
            // server and uses integrated security.
            var oldFile = "<MfcsSettings><InstallFolder>C:\\Mfcs</InstallFolder><SqlInstance /><SqlServerName>localhost</SqlServerName></MfcsSettings>";

            var settings = (MfcsSettings)new XmlSerializer(typeof(MfcsSettings)).Deserialize(new StringReader(oldFile));
            settings.Restore(variables);

            var connection = new System.Data.SqlClient.SqlConnectionStringBuilder((string)engine["SqlConnectionString"]);
            Assert.Equal("localhost", connection.DataSource);
            Assert.True(connection.IntegratedSecurity);
        }

        [Fact]
        public void BundleDataIsReadFromBootstrapperApplicationData()
        {
            // Reads the bundle's title, upgrade code, per-machine flag and package and feature
            // tree from the sample BootstrapperApplicationData.xml.
            var data = Ixtera.SAINT.Bootstrapper.ApplicationData.ApplicationData.Deserialize(Path.Combine(DataFolder, "BootstrapperApplicationData.xml"));

            Assert.Equal("Powertools", data.Title);
            Assert.Equal(new Guid("174B184D-2312-4B0B-ACA1-5E8B173ABB18"), data.UpgradeCode);
            Assert.True(data.IsPerMachine);
            // Packages keep their file order. Client lists Server as a prerequisite and has one
            // child package that is not selected for install.
            Assert.Equal(new[] { "Server", "Client" }, data.Packages.Select(it => it.Id));
            var client = data.FindPackage("Client");
            Assert.Equal(new[] { "Server" }, client.Prerequisites.Select(it => it.Id));
            Assert.Equal("ClientHelp", client.ChildPackages.Single().Id);
            Assert.False(client.ChildPackages.Single().ShouldBeInstalled);
            // FindFeature looks a feature up by package id and feature id; Samples sits under
            // Client's one top-level feature.
            Assert.Equal("Samples", data.FindFeature("Client", "Samples").Title);
            Assert.Equal("Samples", data.FindPackage("Client").Features.Single().ChildFeatures.Single().Id);
            Assert.Equal("Server.msi", data.FindPackage("Server").FileName);
        }

        [Fact]
        public void CheckConfigurationFindsTheEulaInTheBundleAndReportsAMissingOrWrongOne()
        {
            // Without SetEula the builder finds the EULA in the folder. Naming licence.rtf instead
            // makes the same folder fail with an error.
            Assert.True(new WelcomePageBuilder().CheckConfiguration(Path.Combine(DataFolder, "WithEula")).IsSuccess);
            Assert.True(new WelcomePageBuilder().SetEula("licence.rtf").CheckConfiguration(Path.Combine(DataFolder, "WithEula")).IsError);

            var result = new WelcomePageBuilder().CheckConfiguration(Path.Combine(DataFolder, "NoEula"));

            // A folder without a EULA gives a warning, not an error. Its code is "SAINT" plus the
            // NoEulaFound value in two digits, and its range runs from row 4 to row 6.
            Assert.True(result.IsWarning);
            Assert.Equal("SAINT" + ((int)Ixtera.SAINT.Bootstrapper.Ui.Builders.ErrorType.NoEulaFound).ToString("D2"), result.ErrorCode);
            Assert.Equal(4, result.Range.Start.Row);
            Assert.Equal(6, result.Range.End.Row);
        }

        [Fact]
        public void PrerequisitesPassFailAndAWarningPassesOnceSeen()
        {
            var engine = new BurnEngine.Engine(new BurnEngine.BundleDescription());
            engine["DotNetInstalled"] = "0";
            var application = CreateApplication(engine);
            // A prerequisite is a function of the bootstrapper that returns success, an error or a
            // warning; this one reads DotNetInstalled on every call.
            Func<IBootstrapper, ValidationResult> dotNet = it => it.Engine.StringVariables["DotNetInstalled"] == "1" ? ValidationResult.Success : ValidationResult.CreateError(".NET is missing.");
            Func<IBootstrapper, ValidationResult> diskSpace = it => ValidationResult.CreateWarning("Little disk space.");

            var server = new PrerequisiteValidator(application, new[] { dotNet });
            // An error fails the check and its message becomes Text. Once the variable reads "1",
            // the same validator passes, so an earlier result does not stick.
            Assert.False(server.Check());
            Assert.Equal(".NET is missing.", server.Text);
            engine["DotNetInstalled"] = "1";
            Assert.True(server.Check());

            var client = new PrerequisiteValidator(application, new[] { diskSpace });
            // A warning fails the first check, so the user sees it, and then passes on the next
            // call.
            Assert.False(client.Check());
            Assert.Equal(ValidationResultType.Warning, client.Result);
            Assert.True(client.Check());
        }

        [Fact]
        public void AnErrorCodeGivesItsTextAndAnUnknownOneTheFallback()
        {
            // A known code gives its text. An HRESULT with no text gives "Error 0x" and eight hex
            // digits. Any other code ends with its hex form in parentheses, 123456 giving
            // 0x0001E240.
            Assert.StartsWith("Der Bediener darf nicht freigestellt werden.", ErrorMessageFactory.GetErrorMessage(2451));
            Assert.Equal("Error 0x8007059B.", ErrorMessageFactory.GetErrorMessage(unchecked((int)0x8007059B)));
            Assert.EndsWith("(0x0001E240)", ErrorMessageFactory.GetErrorMessage(123456));
        }
    }
}

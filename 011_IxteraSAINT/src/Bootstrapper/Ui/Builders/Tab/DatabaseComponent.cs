/*
 * Keeps three WiX variable names and passes them to a DatabaseSelectViewModel built for the given
 * wizard and bootstrapper. The values are captured once in the constructor and reused unchanged by
 * every Build call.
 */
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab
{
    internal class DatabaseComponent : IBuilderComponent
    {
        public DatabaseComponent(string wixConnectionStringVariableName, string wixInstallSqlExpressVariableName, string wixSqlInstanceVariableName)
        {
            // Only the connection-string variable name is replaced with an empty string when null.
            // The SQL Express and instance names are passed on exactly as given, null included.
            WixConnectionStringVariableName = wixConnectionStringVariableName ?? "";
            WixInstallSqlExpressVariableName = wixInstallSqlExpressVariableName;
            WixSqlInstanceVariableName = wixSqlInstanceVariableName;
        }

        public ISaintSettingComponent Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            return new DatabaseSelectViewModel(wizard, bootstrapper, WixConnectionStringVariableName,
                WixInstallSqlExpressVariableName, WixSqlInstanceVariableName);
        }

        private string WixConnectionStringVariableName { get; }
        private string WixInstallSqlExpressVariableName { get; }
        private string WixSqlInstanceVariableName { get; }
    }
}

using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Wizard;
using Ixtera.SAINT.Extensions;
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Ui.Views.Settings;
using Ixtera.SAINT.Bootstrapper.Ui.Models;
using System.Data.SqlClient;
using Ixtera.SAINT.Extensions.Db;
using Ixtera.SAINT.Bootstrapper.Ui.Models.Settings;
using PluggableDatabaseInstances;
using Ixtera.SAINT.Imaging;
using Ixtera.SAINT.Bootstrapper.Ui.Builders.Api;
using Ixtera.SAINT.Bootstrapper.Ui.Models.Settings.Validation;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab
{
    interface IBuilderComponent
    {
        /// <summary>
        /// Build saint setting component that contains UI elements
        /// </summary>
        /// <returns>Saint setting component</returns>
        ISaintSettingComponent Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper);
    }
}

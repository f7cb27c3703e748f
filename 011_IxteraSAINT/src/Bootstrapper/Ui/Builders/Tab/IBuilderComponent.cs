using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Wizard;
using System.Windows.Controls;
using System.Data.SqlClient;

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

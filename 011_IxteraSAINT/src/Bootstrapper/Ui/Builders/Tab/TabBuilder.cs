using System;
using System.Collections.Generic;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab
{
    /// <summary>
    /// Defines a Tab that can be displayed on the Settings page in the UI.
    /// </summary>
    public class TabBuilder
    {
        private readonly string header;
        private readonly IList<ISaintSettingComponent> saintSettingComponents;
        private string description;
        private readonly ISettingsPageBuilder settingsPageBuilder;
        private bool isBuild;

        internal TabBuilder(ISettingsPageBuilder settingsPageBuilder, string header)
        {
            this.saintSettingComponents = new List<ISaintSettingComponent>();
            this.BuilderComponents = new List<IBuilderComponent>();
            this.settingsPageBuilder = settingsPageBuilder;
            this.header = header;
            this.description = "";
            this.isBuild = false;
        }

        private IList<IBuilderComponent> BuilderComponents { get; }

        /// <summary>
        /// Adds a checkbox to the settings page.
        /// </summary>
        /// <param name="caption">Caption that will be displayed next to the checkbox in the UI.</param>
        /// <param name="wixContentVariable">Wix variable that will the checkbox value will be written to when user checks or unchecks the checkbox.</param>
        public TabBuilder AddCheckbox(string caption, string wixContentVariable)
        {
            BuilderComponents.Add(new CheckBoxComponent(caption, wixContentVariable));
            return this;
        }

        /// <summary>
        /// Add a fast database Installation/Selection component.
        /// Updates the connection string, the installSqlExpress Boolean and the SqlInstance.
        /// </summary>
        public TabBuilder AddDatabaseSelect(string wixConnectionStringVariableName = "SqlConnectionString", string wixInstallSqlExpressVariableName = "SqlInstallSqlExpress", string wixSqlInstanceVariableName = "SqlInstance")
        {
            BuilderComponents.Add(new DatabaseComponent(wixConnectionStringVariableName, wixInstallSqlExpressVariableName, wixSqlInstanceVariableName));
            return this;
        }

        /// <summary>
        /// Add a fast directory selection component.
        /// Updates the InstallFolder wix variable.
        /// </summary>
        public TabBuilder AddDirectorySelect()
        {
            BuilderComponents.Add(new DirectoryBuilderComponent());
            return this;
        }

        /// <summary>
        /// Sets a DropDown control that is displayed in the UI on the Setting page.
        /// </summary>
        /// <param name="caption">Caption will will be displayed next to the DropDown</param>
        /// <param name="dropDownList">Values that should be displayed in the DropDown</param>
        /// <param name="wixContentVariable">Wix variable that will the selected DropDown value will be written to</param>
        public TabBuilder AddDropDown(string caption, DropDownList dropDownList, string wixContentVariable)
        {
            BuilderComponents.Add(new DropDownComponent(caption, dropDownList, wixContentVariable));
            return this;
        }

        /// <summary>
        /// Sets a simple Label with Input that is displayed in the UI on the Setting page.
        /// </summary>
        /// <param name="caption">Description that will be attached to the label next to the text input.</param>
        /// <param name="wixContentVariable">Variable name that the value of the input will be written to.</param>
        /// <param name="validateFunction">Function to validate the input</param>
        /// <param name="isVisibleFunction">Function to extend visibility behaviour.</param>
        /// <param name="executeFunction">Function that is executed, when this component is set in onExecute mode.</param>
        public TabBuilder AddLabelInput(string caption, string wixContentVariable, Func<string, InputValidationResult> validateFunction = null, Func<bool> isVisibleFunction = null, Func<string, InputValidationResult> executeFunction = null)
        {
            return AddLabelInput(caption, wixContentVariable, (string)null, validateFunction, isVisibleFunction, executeFunction);
        }

        /// <summary>
        /// Sets a simple Label with Input that is displayed in the UI on the Setting page.
        /// </summary>
        /// <param name="caption">Description that will be attached to the label next to the text input.</param>
        /// <param name="wixContentVariable">Variable name that the value of the input will be written to.</param>
        /// <param name="watermark">Watermark (Placeholder) that will be displayed inside the text box until the input is focused.</param>
        /// <param name="validateFunction">Function to validate the input.</param>
        /// <param name="isVisibleFunction">Function to extend visibility behaviour.</param>
        /// <param name="executeFunction">Function that is executed, when this component is set in onExecute mode.</param>
        public TabBuilder AddLabelInput(string caption, string wixContentVariable, string watermark, Func<string, InputValidationResult> validateFunction = null, Func<bool> isVisibleFunction = null, Func<string, InputValidationResult> executeFunction = null)
        {
            return AddLabelInput(caption, wixContentVariable, watermark, validateFunction == null ? (Func<IBootstrapper, string, InputValidationResult>)null : ((bootstrapper, value) => { return validateFunction(value); }), isVisibleFunction == null ? (Func<IBootstrapper, bool>)null : (bootstrapper) => { return isVisibleFunction(); }, executeFunction == null ? (Func<IBootstrapper, string, InputValidationResult>)null : (bootstrapper, value) => { return executeFunction(value); });
        }

        /// <summary>
        /// Sets a simple Label with Input that is displayed in the UI on the Setting page.
        /// </summary>
        /// <param name="caption">Description that will be attached to the label next to the text input.</param>
        /// <param name="wixContentVariable">Variable name that the value of the input will be written to.</param>
        /// <param name="watermark">Watermark (Placeholder) that will be displayed inside the text box until the input is focused.</param>
        /// <param name="validateFunction">Function to validate the input.</param>
        /// <param name="isVisibleFunction">Function to extend visibility behaviour.</param>
        /// <param name="executeFunction">Function that is executed, when this component is set in onExecute mode.</param>
        public TabBuilder AddLabelInput(string caption, string wixContentVariable, string watermark, Func<IBootstrapper, string, InputValidationResult> validateFunction = null, Func<IBootstrapper, bool> isVisibleFunction = null, Func<IBootstrapper, string, InputValidationResult> executeFunction = null)
        {
            BuilderComponents.Add(new InputComponent(caption, wixContentVariable, watermark, validateFunction, isVisibleFunction, executeFunction));
            return this;
        }

        /// <summary>
        /// Goes back to the settings page builder and returns it to continue using the builder.
        /// </summary>
        public ISettingsPageBuilder Done()
        {
            return this.settingsPageBuilder;
        }

        /// <summary>
        /// Sets the description for the Tab that is displayed at the beginning of a unique Tab.
        /// </summary>
        public TabBuilder SetDescription(string description)
        {
            this.description = description;
            return this;
        }

        internal SettingsTabViewModel Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            if (!isBuild)
            {
                if (BuilderComponents.Count <= 0)
                {
                    BuilderComponents.Add(new DirectoryBuilderComponent());
                }

                foreach (var component in BuilderComponents)
                {
                    saintSettingComponents.Add(component.Build(wizard, bootstrapper));
                }

                isBuild = true;
            }

            return new SettingsTabViewModel(header, description, saintSettingComponents, wizard, bootstrapper);
        }
    }
}

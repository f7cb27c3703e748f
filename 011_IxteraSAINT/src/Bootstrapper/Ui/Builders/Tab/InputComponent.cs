/*
 * Holds the setup for one text-input setting and hands it to an InputFieldViewModel when the tab
 * is built. That setup is a caption, a WiX variable name, a watermark and three callbacks. The
 * callbacks get the bootstrapper, and two of them also get a string. This class only stores them
 * and forwards them in constructor order. It neither calls them nor checks them for null.
 */
using System;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab
{
    internal class InputComponent : IBuilderComponent
    {
        private readonly string caption;

        /// <summary>
        /// Takes the bootstrapper and a string and returns an InputValidationResult. It is passed
        /// through to the view model without being called here.
        /// </summary>
        private readonly Func<IBootstrapper, string, InputValidationResult> validationFunction;

        /// <summary>
        /// Decides visibility from the bootstrapper alone. No string argument is involved.
        /// </summary>
        private readonly Func<IBootstrapper, bool> isVisibleFunction;

        /// <summary>
        /// Has the same signature as the validation callback but is kept as a separate delegate, so
        /// the two can differ.
        /// </summary>
        private readonly Func<IBootstrapper, string, InputValidationResult> executeFunction;

        private readonly string wixVariable;

        private readonly string watermark;

        public InputComponent(string caption, string wixVariable, string watermark, Func<IBootstrapper, string, InputValidationResult> validationFunction, Func<IBootstrapper, bool> isVisibleFunction, Func<IBootstrapper, string, InputValidationResult> executeFunction)
        {
            this.caption = caption;
            this.wixVariable = wixVariable;
            this.watermark = watermark;
            this.validationFunction = validationFunction;
            this.isVisibleFunction = isVisibleFunction;
            this.executeFunction = executeFunction;
        }

        public ISaintSettingComponent Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            return new InputFieldViewModel(wizard, bootstrapper, caption, wixVariable, watermark, this.validationFunction, this.isVisibleFunction, this.executeFunction);
        }
    }
}

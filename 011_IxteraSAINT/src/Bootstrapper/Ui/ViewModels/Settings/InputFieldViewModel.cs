/*
 * Backs one text setting bound to a WiX variable. Its value starts as the variable's default, and
 * each change runs through a validation delegate that sets the error text and validity. Save runs
 * an optional execute delegate before writing the value back to the variable. Visibility is
 * decided once, when the field is created.
 */
using System;
using Ixtera.SAINT.Wizard;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings {
    internal class InputFieldViewModel : DataErrorPageViewModel, ISaintSettingComponent {

        private readonly Func<IBootstrapper, string, InputValidationResult> validationFunction;
        private readonly string wixContentVariable;
        private readonly Func<IBootstrapper, string, InputValidationResult> executeFunction;

        public InputFieldViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string caption, string wixContentVariable,
            string watermark, Func<IBootstrapper, string, InputValidationResult> validationFunction, Func<IBootstrapper, bool> isVisibleFunction, Func<IBootstrapper, string, InputValidationResult> executeFunction)
            : base(wizard, bootstrapper) {
            this.Caption = caption;
            this.wixContentVariable = wixContentVariable;
            this.Watermark = watermark;
            this.executeFunction = executeFunction;

            // A missing validator accepts every value with empty error text.
            this.validationFunction = validationFunction ??
                                  ((wbs, x) => new InputValidationResult(true, ""));

            // Evaluated only here, so later changes in the bootstrapper do not show or hide the
            // field.
            IsVisible = isVisibleFunction != null ? isVisibleFunction(this.Bootstrapper) : true;
            // Hidden fields are marked valid first; loading defaults below reruns validation
            // whenever the default differs from the current content.
            if (!this.IsVisible) {
                this.IsValid = true;
            }
            this.RestoreDefaults();
        }

        protected sealed override bool IsVisible {
            get {
                return base.IsVisible;
            }
            set {
                base.IsVisible = value;
            }
        }

        public string Caption { get; }

        public string Content {
            get { return GetValue<string>(); }
            set {
                // Validation runs only on a real change, and error and validity are updated before
                // the value is stored.
                if (this.Content != value) {
                    var validationResult = validationFunction?.Invoke(Bootstrapper, value) ?? new InputValidationResult(true, "");
                    this.Error = validationResult.ErrorText;
                    this.IsValid = validationResult.IsValid;
                    this.SetValue(value);
                }
            }
        }
        public string Watermark { get; }
        bool ISaintSettingComponent.IsVisible {
            get {
                return IsVisible;
            }
        }

        public bool Save() {
            if (executeFunction != null) {
                // The execute delegate may reject the value; then the variable is not written and
                // Save returns false.
                var validation = executeFunction(this.Bootstrapper, this.Content);
                this.IsValid = validation.IsValid;
                if (!this.IsValid) {
                    this.Error = validation.ErrorText;
                    // Raising a change for Content makes bound views ask OnValidate again and show
                    // the new error.
                    RaisePropertyChanged(nameof(Content));
                    return false;
                }
            }
            base.SetWixVariableValue(wixContentVariable, Content, false);
            return true;
        }

        public void RestoreDefaults() {
            using (BeginInitialize()) {
                this.Content = GetWixVariableDefaultValue(wixContentVariable);
            }
        }

        /// <summary>
        /// Only Content carries an error, and only while the field is invalid; null means the
        /// property has no error.
        /// </summary>
        protected override string OnValidate(string propertyName) {
            if (propertyName == nameof(Content) && !this.IsValid) {
                return this.Error;
            }
            return null;
        }
    }
}

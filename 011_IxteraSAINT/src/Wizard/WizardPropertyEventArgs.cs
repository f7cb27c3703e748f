namespace Ixtera.SAINT.Wizard
{
    using System;

    /// <summary>
    /// Required arguments for Raising an Event in Wizard Dependency Properties.
    /// </summary>
    public class WizardPropertyEventArgs : EventArgs
    {
        /// <summary>
        /// Enum with the wizard page properties.
        /// </summary>
        public enum PropertyType
        {
            /// <summary>
            /// The caption of the back button.
            /// </summary>
            BackButtonCaption,

            /// <summary>
            /// The caption of the next button.
            /// </summary>
            NextButtonCaption,

            /// <summary>
            /// The caption of the cancel button.
            /// </summary>
            CancelButtonCaption         
        }

        /// <summary>
        /// Initializes a new instance of the WizardPropertyEventArgs class.
        /// </summary>
        /// <param name="propertyType">Indicates the Enum Type which triggered the DependencyPropertyChanged Event</param>
        /// <param name="value">New value of the Property that triggered the DependencyPropertyChanged Event</param>
        public WizardPropertyEventArgs(PropertyType propertyType, object value)
        {
            this.Property = propertyType;
            this.Value = value;
        }

        /// <summary>
        /// Indicates the Enum Type which triggered the DependencyPropertyChanged Event
        /// </summary>
        public PropertyType Property { get; set; }

        /// <summary>
        /// New value of the Property that triggered the DependencyPropertyChanged Event.
        /// </summary>
        public object Value { get; set; }
    }
}

/*
 * Fixed exception message texts, grouped by the component that reports them. Those with {0} or {1}
 * are composite format strings for string.Format, and the rest are used as they stand.
 */
using System.Linq;

namespace Ixtera.GARVEREN.ExceptionHandling
{
    public static class ExceptionMessages
    {
        //ServiceFactory
        public const string SERVICEFACTORY_ACTIVATION_EXCEPTION = "Activation error occured while trying to get instance of type '{0}', key '{1}'";

        //ApplicationConfig
        public const string APPCONFIG_EXCEPTION_DEFAULTCONTRACT_DUPLICATION = "Default contract of type '{0}' is defined more than once.";

		//General
		public const string IMPLEMENTATION_IS_OF_INVALID_TYPE = "Implementation is not of type {0}.";
		/// <summary>
		/// Refers to the DefaultSkinColor and DefaultSkinLayout entries of the application
		/// configuration.
		/// </summary>
		public const string DEFAULT_SKIN_NOT_SET_CORRECTLY_IN_APPCONFIG = "Definitions for DefaultSkinColor/DefaultSkinLayout are not set correctly in the application configuration.";
        /// <summary>
        /// {0} takes the interface name and {1} the assembly name.
        /// </summary>
        public const string Could_Not_Load_Type_That_Implements_Interface_In_Assembly = "Could not load type that implements '{0} from assembly '{1}'";

		//Security
		public const string SECURITYMANAGER_EXCEPTION_USESECURITY_FALSE = "Method can not be executed because the security component is disabled in the app.config.";

        //UI Settings
        public const string UISETTINGSTOOL_ELEMENT_IS_NO_FRAMEWOKRELEMENT = "The element marked with the 'HasUISettings' property is not of type 'FrameworkElement.'";
		//RegionMaganer Extension
		public const string REGIONMANAGER_EXTENSIONS_VIEW_NOT_FOUND = "View was not found in the CompositionContainer.";
		/// <summary>
		/// Counterpart of the view-not-found message for the view model lookup; neither takes
		/// arguments.
		/// </summary>
		public const string REGIONMANAGER_EXTENSIONS_VIEWMODEL_NOT_FOUND = "ViewModel was not found in the CompositionContainer.";
		/// <summary>
		/// Names the RegionManager's Regions property as the place that was searched.
		/// </summary>
		public const string REGIONMANAGER_EXTENSIONS_REGION_NOT_FOUND = "Region was not found in the RegionManager.Regions property";

		//Print Dialog
		public const string PrintService_No_Stream_To_Print = "Error: no stream to print.";

		//Overlay Effect
		public const string OverlayEffect_ContentControlsContentMustBeOfTypeGrid = "Content controls content must be of type Grid in order to apply the overlay effect.";
    }
}

namespace Ixtera.GARVEREN.Help
{
    /// <summary>
    /// This class contains constants for desired values in this wrapper.
    /// </summary>
    public class Consts
    {
        #region Public Fields
        /// <summary>
        /// AppConfig poperty name identificators
        /// </summary> 
        public static string APP_CONFIG_HELP_KEY = "helpKey";
        public static string APP_CONFIG_HELP_KEY_MODIFIER = "helpKeyModifier";

        #endregion

    }
}

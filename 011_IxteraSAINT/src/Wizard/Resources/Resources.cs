/*
 * Reads the wizard's button captions by key from an embedded resource set, through one
 * ResourceManager created on first use.
 */
namespace Ixtera.SAINT.Wizard.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The wizard's button captions (Wizard/Resources/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// The base name must match the embedded resource's name, or every lookup throws
        /// MissingManifestResourceException.
        /// </summary>
        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("Ixtera.SAINT.Wizard.Resources.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// While Culture is null, lookups use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read looks the caption up again, so a changed Culture applies on the next read.
        /// </summary>
        internal static string Wizard_Button_Back => ResourceManager.GetString("Wizard_Button_Back", Culture);

        internal static string Wizard_Button_Cancel => ResourceManager.GetString("Wizard_Button_Cancel", Culture);

        internal static string Wizard_Button_Next => ResourceManager.GetString("Wizard_Button_Next", Culture);

        internal static string Wizard_Button_Ok => ResourceManager.GetString("Wizard_Button_Ok", Culture);
    }
}

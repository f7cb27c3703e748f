namespace Ixtera.GARVEREN.Skins
{
    using System.ComponentModel.Composition;
    using System.Linq;
    using Ixtera.GARVEREN.Settings;

    /// <summary>
    /// Restores and stores the user's chosen skin (layout and colour) through the settings
    /// manager, and tells the animations whether they run.
    /// </summary>
    [Export(typeof(ISkinSettings))]
    public class SkinSettings : ISkinSettings
    {
        private const string SkinLayoutKey = "UserSetting_SkinLayout";
        private const string SkinColorKey = "UserSetting_SkinColor";

        private readonly ISettingsManager settingsManager;

        [ImportingConstructor]
        public SkinSettings(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        /// <summary>
        /// When false, animations reach their end values at once.
        /// </summary>
        public static bool AreAnimationsEnabled { get; set; } = true;

        /// <summary>
        /// Applies the stored skin if it is beside the program; otherwise the skin applied at start
        /// stays.
        /// </summary>
        public void Restore()
        {
            var colorId = this.settingsManager.ReadUserSetting<string>(SkinColorKey);
            var skinManager = new SkinManager();
            if (skinManager.SkinColors.Any(color => color.Id == colorId))
            {
                skinManager.ApplySkin(this.settingsManager.ReadUserSetting<string>(SkinLayoutKey), colorId);
            }
        }

        public void Store()
        {
            this.settingsManager.SaveUserSetting(SkinLayoutKey, SkinManager.CurrentLayoutId);
            this.settingsManager.SaveUserSetting(SkinColorKey, SkinManager.CurrentColorId);
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Ixtera.GARVEREN.Behaviors;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    /// <summary>
    ///   An Behavior to restore and store the settings of the <see cref="ColorPicker" />.
    /// </summary>
    public class ColorPickerSettingBehavior : SettingBehavior<ColorPicker>
    {
        /// <summary>
        ///   The name of the custom color settings key.
        /// </summary>
        private const string CustomColorSettingsKey = "CustomColors";

        /// <summary>
        /// Restores the settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public override void Restore(object settings)
        {
            var settingDictionary = settings as Dictionary<string, List<string>>;
            if (settingDictionary != null)
            {
                var customColors = new ObservableCollection<CustomColor>();

                foreach (var nameValuesPair in settingDictionary.Values)
                {
                    customColors.AddRange(ColorPickerHelper.GetCustomColorListFromStrings(nameValuesPair));
                }

                this.AssociatedObject.SetCurrentValue(ColorPicker.CustomColorsProperty, customColors);
            }
            else
            {
                this.AssociatedObject.SetCurrentValue(ColorPicker.CustomColorsProperty, this.GetDefaultCustomColors());
            }
        }

        /// <summary>
        /// Stores the settings.
        /// </summary>
        /// <returns>The Settings from the associated object</returns>
        public override object Store()
        {
            var settingDictionary = new Dictionary<string, List<string>>();
            settingDictionary.Add(CustomColorSettingsKey, ColorPickerHelper.GetStringListFromCustomColors(this.AssociatedObject.CustomColors));
            return settingDictionary;
        }

        private IEnumerable<CustomColor> GetDefaultCustomColors()
        {
            return
                ColorPickerHelper.GetBaseColors()
                    .Take(8)
                    .Select(baseColor => new CustomColor() { Color = baseColor.Color }).ToList();
        }
    }
}

/*
 * Supplies the fixed list of ten labeled base colors that the picker uses as its default and to
 * seed its palette, and converts palette entries to and from hex strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls
{
    public static class ColorPickerHelper
    {
        /// <summary>
        /// Builds a new list on every call, always in the same order. The picker's constructor
        /// takes the first eight entries for its palette, so reordering this list changes that
        /// palette.
        /// </summary>
        public static List<BaseColor> GetBaseColors()
        {
            var baseColors = new List<BaseColor>();

            baseColors.Add(GetBaseColor(Color.FromRgb(249, 21, 156), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Magenta));
            baseColors.Add(GetBaseColor(Color.FromRgb(129, 29, 119), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Purple));
            baseColors.Add(GetBaseColor(Color.FromRgb(0, 92, 162), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Blue));
            baseColors.Add(GetBaseColor(Color.FromRgb(0, 147, 221), Controls.Resources.Resources.ColorPicker_Label_BaseColor_LightBlue));
            baseColors.Add(GetBaseColor(Color.FromRgb(0, 146, 64), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Green));
            baseColors.Add(GetBaseColor(Color.FromRgb(105, 185, 46), Controls.Resources.Resources.ColorPicker_Label_BaseColor_LightGreen));
            baseColors.Add(GetBaseColor(Color.FromRgb(255, 212, 0), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Yellow));
            baseColors.Add(GetBaseColor(Color.FromRgb(242, 132, 32), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Orange));
            baseColors.Add(GetBaseColor(Color.FromRgb(204, 18, 18), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Red));
            baseColors.Add(GetBaseColor(Color.FromRgb(128, 128, 128), Controls.Resources.Resources.ColorPicker_Label_BaseColor_Grey));
            return baseColors;
        }

        /// <summary>
        /// Converts each string in order through GetColorFromHex and makes one new entry per
        /// string; GetStringListFromCustomColors performs the reverse conversion.
        /// </summary>
        public static List<CustomColor> GetCustomColorListFromStrings(IEnumerable<string> colorStrings)
        {
            return colorStrings.Select(color => new CustomColor { Color = HexColorExtension.GetColorFromHex(color) }).ToList();
        }

        public static List<string> GetStringListFromCustomColors(IEnumerable<CustomColor> customColors)
        {
            return customColors.Select(customColor => HexColorExtension.GetHexStringFromColor(customColor.Color)).ToList();
        }

        /// <summary>
        /// Stores the color together with its HLS form, which is computed once here.
        /// </summary>
        private static BaseColor GetBaseColor(Color color, string tip)
        {
            var baseColor = new BaseColor();
            baseColor.Color = color;
            baseColor.HlsColor = HLSColor.FromRGB(color);
            baseColor.Tip = tip;
            return baseColor;
        }
    }
}

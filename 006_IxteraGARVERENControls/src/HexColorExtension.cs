/*
 * Converts between hexadecimal strings and WPF colours. It parses text without a leading '#' into
 * a Color, and formats bytes or a colour's RGB channels as upper-case hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using Ixtera.GARVEREN.Extensions;
using System.Runtime.CompilerServices;

namespace Ixtera.GARVEREN.Controls
{
    public static class HexColorExtension
    {
        /// <summary>
        /// Adds the '#' itself, so callers pass digits only; for example, "FF0000" gives opaque
        /// red, and input that IsStringHex rejects throws before any parsing.
        /// </summary>
        public static Color GetColorFromHex(this string hexString)
        {
            if (!hexString.IsStringHex())
            {
                throw new ArgumentException("String is not Hex");
            }

            var color = ColorConverter.ConvertFromString("#" + hexString);
            if (color == null)
            {
                throw new ArgumentException("Cannot convert from given string in a color");
            }
            return (Color)color;
        }
        
        /// <summary>
        /// Each byte becomes two digits, zero-padded, and the text is upper-cased at the end; for
        /// example, {10, 255} gives "0AFF".
        /// </summary>
        public static string GetHexString(this IEnumerable<byte> data)
        {
            var strB = new StringBuilder();
            foreach (var item in data)
            {
                strB.Append(Convert.ToString(item, 16).PadLeft(2, '0'));
            }
            return strB.ToString().ToUpper();
        }

        public static string GetHexStringFromColor(this Color color)
        {
            // Alpha is left out, so a colour turned into a string and back comes back fully
            // opaque.
            var array = new [] { color.R, color.G, color.B };
            return array.GetHexString();
        }
    }
}

/*
 * String helpers: hex checks, a splice-style Replace, conversion to SecureString, and a prefix
 * search that understands * and ? wildcards. Search first settles null and empty inputs, then
 * HasValue does the matching. It uses a plain StartsWith, or, when the text has a wildcard and the
 * comparison is culture-based, an anchored regular expression built by WildCardToRegular with
 * options mapped from the comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;

namespace Ixtera.GARVEREN.Extensions
{
	/// <summary>
	/// Extension methods for basic <see cref="string"/> prototype.
	/// </summary>
	public static class StringExtensions
	{
		private const string Wildcard = "*";
		private const string SingleWildcard = "?";

		/// <summary>
		/// Converts an array of characters to a <see cref="SecureString"/>.
		/// </summary>
		/// <param name="input">The array of characters to be converted to <see cref="SecureString"/>.</param>
		/// <returns>
		/// The <see cref="SecureString"/> that represents the array of characters.
		/// </returns>
		[Obsolete("This is not secure and will be removed with GARVEREN 4.0")]
		public static SecureString ConvertToSecureString(this IEnumerable<char> input)
		{
			var secureString = new SecureString();

			foreach (var character in input)
			{
				secureString.AppendChar(character);
			}
			return secureString;
		}

		/// <summary>
		/// Verifies if the string is a valid hex color.
		/// </summary>
		/// <param name="hexValue">The hex color represented with a string.</param>
		/// <returns><c>true</c> if the <paramref name="hexValue"/> is a color hex; <c>false</c> otherwise</returns>
		public static bool IsHexColor(this string hexValue)
		{
			// The pattern is built on every call. All leading hash signs are trimmed, and the rest
			// must be exactly 3 or 6 hex digits. So #FFF and 00ff00 match, while 8-digit values do
			// not.
			var regex = new Regex("^([A-Fa-f0-9]{6}|[A-Fa-f0-9]{3})$");
			return regex.IsMatch(hexValue.TrimStart('#'));
		}

		/// <summary>
		/// Verifies if the string represents some hexadecimal value.
		/// </summary>
		/// <param name="hexString">The string to check whether it represents a hexadecimal value.</param>
		/// <returns><c>true</c> if <paramref name="hexString"/> contains a valid hexadecimal value.; otherwise <c>false</c>.</returns>
		public static bool IsStringHex(this string hexString)
		{
			// Upper-casing lets a lower-case 0x prefix and lower-case hex letters match. The
			// length check keeps Substring(0, 2) from running on one-character input.
			var titleCaseString = hexString.ToUpper();

			if (titleCaseString.Length > 1 && titleCaseString.Substring(0, 2) == "0X")
			{
				titleCaseString = titleCaseString.Substring(2);
			}

			// Hash signs are removed anywhere, not only at the start, so 1#A counts as hex. Input
			// made only of a prefix or hashes becomes empty and returns false. char.IsDigit also
			// accepts non-ASCII decimal digits.
			titleCaseString = titleCaseString.Replace("#", string.Empty);

			if (string.IsNullOrEmpty(titleCaseString))
			{
				return false;
			}

			char[] allowedChars = { 'A', 'B', 'C', 'D', 'E', 'F' };
			return titleCaseString.All(c => char.IsDigit(c) || allowedChars.Contains(c));
		}

		/// <summary>
		/// Replaces characters in <paramref name="str"/> with new ones.
		/// </summary>
		/// <param name="str">The string to which the replacement is applied.</param>
		/// <param name="oldValue">The string whose chraters have to be replaced.</param>
		/// <param name="newValue">The string with which characters are replaced.</param>
		/// <param name="selectionStart">The begining of the selection in <paramref name="str"/> that will be replaced.</param>
		/// <returns>The new string after replacement or <paramref name="str"/> if it was not possible.</returns>
		public static string Replace(this string str, string oldValue, string newValue, int selectionStart)
		{
			if (oldValue == null || newValue == null)
			{
				return str;
			}

			// Only oldValue's length is used, never its content. Example: str abcdef, oldValue xy,
			// newValue Z and selectionStart 2 give ab + Z + ef = abZef.
			var result = str.Substring(0, selectionStart) + newValue;

			// If the replaced span runs past the end, the tail is dropped. Example: abc with an
			// oldValue of length 5 at position 1 gives a + newValue.
			if (oldValue.Length + selectionStart <= str.Length)
			{
				result += str.Substring(selectionStart + oldValue.Length, str.Length - (selectionStart + oldValue.Length));
			}

			return result;
		}

		/// <summary>
		/// Searches for the occurrence of the <paramref name="value"/> in the <paramref name="str"/> with respect to wildcards using the current culture.
		/// </summary>
		/// <param name="str">The string to be searched.</param>
		/// <param name="value">The string or substring to search.</param>
		/// <returns>
		/// <c>True</c> if <paramref name="value"/>='' or if it could be found in <paramref name="str"/>;
		/// <c>False</c> if <paramref name="value"/> could not be found in <paramref name="str"/>.
		/// </returns>
		public static bool Search(this string str, string value)
		{
			return Search(str, value, StringComparison.CurrentCulture);
		}

		/// <summary>
		/// Searches for the occurrence of the <paramref name="value"/> in the <paramref name="str"/> with respect to wildcards using the given <paramref name="comparison"/> rule.
		/// </summary>
		/// <param name="str">The string to be searched.</param>
		/// <param name="value">The string or substring to search.</param>
		/// <param name="comparison">The string comparing rule specifing where <paramref name="value"/> can be found.</param>
		/// <returns>
		/// <c>True</c> if <paramref name="value"/>='' or if it could be found in <paramref name="str"/>;
		/// <c>False</c> if <paramref name="value"/> could not be found in <paramref name="str"/>.
		/// </returns>
		public static bool Search(this string str, string value, StringComparison comparison)
		{
			// Order matters. An empty or null str with a non-empty value is a miss; otherwise an
			// empty or null value matches anything, including an empty str.
			if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(value))
			{
				return false;
			}

			if (string.IsNullOrEmpty(value))
			{
				return true;
			}

			return HasValue(str, value, comparison);
		}

		private static bool HasValue(string value, string valueToFind, StringComparison stringComparison)
		{
			// Every branch matches only at the start of the string: the regex is anchored with ^
			// but not $, and the other branches use StartsWith.
			if (valueToFind.Contains(Wildcard) || valueToFind.Contains(SingleWildcard))
			{
				// Under an ordinal comparison the * and ? characters are compared literally, so
				// abc? matches only text that starts with abc? itself.
				if (IsOrdinalComparison(stringComparison))
				{
					// The Regex-behaviour with StringComparison.Ordinal seems not to work properly, so solving it this way.
					return value.StartsWith(valueToFind, stringComparison);
				}

				string searchPattern = WildCardToRegular(valueToFind);
				// Ordinal comparisons have already branched off above, so only the four
				// culture-based values are expected here; any other value throws.
				var regexOptions = MapStringComparisonToRegexOptions(stringComparison);
				return Regex.IsMatch(value, searchPattern, regexOptions);
			}

			return value.StartsWith(valueToFind, stringComparison);
		}

		private static bool IsOrdinalComparison(StringComparison stringComparison)
		{
			return stringComparison == StringComparison.Ordinal || stringComparison == StringComparison.OrdinalIgnoreCase;
		}

		private static RegexOptions MapStringComparisonToRegexOptions(StringComparison stringComparison)
		{
			switch (stringComparison)
			{
				case StringComparison.CurrentCulture:
					return RegexOptions.None;
				case StringComparison.CurrentCultureIgnoreCase:
					return RegexOptions.IgnoreCase;
				case StringComparison.InvariantCulture:
					return RegexOptions.CultureInvariant;
				case StringComparison.InvariantCultureIgnoreCase:
					return RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

				default:
					throw new ArgumentOutOfRangeException("stringComparison", stringComparison, null);
			}
		}

		private static string WildCardToRegular(string value)
		{
			// Regex.Escape turns * and ? into \* and \?, and these are then replaced. a*c? becomes
			// ^a.*c.?, so ? means zero or one character. Example: abc matches a*c? because the ?
			// may match nothing.
			return "^" + Regex.Escape(value).Replace("\\*", ".*").Replace("\\?", ".?");
		}
	}
}

/*
 * Copies the characters of a SecureString into an ordinary managed string. It marshals them into
 * unmanaged memory, builds the string from that buffer, and then zeroes and frees the buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Ixtera.GARVEREN.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="SecureString"/>.
	/// </summary>
	public static class SecureStringExtensions
	{
		/// <summary>
		/// Converts a <see cref="SecureString"/> to a not protected <c>String</c>.
		/// </summary>
		/// <param name="secureString">The secure string to convert to a normal string.</param>
		/// <returns>The <see cref="SecureString"/> as normal <see cref="string"/>.</returns>
		/// <remarks>
		/// This method is not secure and the use should be avoided!
		/// </remarks>
		[Obsolete("This is not secure and will be removed in GARVEREN 4.0!")]
		public static String ConvertToUnsecureString(this SecureString secureString)
		{
			if (secureString == null)
			{
				throw new ArgumentNullException("secureString");
			}

			// Starts at zero so the finally block has a defined value even if
			// SecureStringToGlobalAllocUnicode throws before assigning it.
			var unmanagedString = IntPtr.Zero;
			try
			{
				unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(secureString);
				return Marshal.PtrToStringUni(unmanagedString);
			}
			finally
			{
				// Runs after PtrToStringUni has already copied the characters, so clearing the
				// buffer does not affect the return value.
				Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
			}
		}
	}
}

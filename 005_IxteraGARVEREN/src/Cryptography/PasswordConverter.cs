/*
 * Obsolete static facade for password handling. Each method forwards its argument unchanged to a
 * static method of PasswordCryptographer and returns that result, adding no logic of its own.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Ixtera.GARVEREN.Cryptography
{
    /// <summary>
    /// Forwards password conversion, encryption and decryption to the <see cref="PasswordCryptographer"/> class.
    /// </summary>
    [System.Obsolete("Use the Ixtera.GARVEREN.Cryptography.PasswordCryptographer class instead")]
    public static class PasswordConverter
    {
        /// <summary>
        /// The output depends entirely on PasswordCryptographer.Convert.
        /// </summary>
        public static string Convert(string enryptedPwdWithStaticAESKey)
        {
            return PasswordCryptographer.Convert(enryptedPwdWithStaticAESKey);
        }

        /// <summary>
        /// Decrypts the specified encrypted password.
        /// </summary>
        /// <param name="enryptedPwdWithStaticAESKey">The encrypted password.</param>
        /// <returns></returns>
        public static string Decrypt(string enryptedPwdWithStaticAESKey)
        {
            // Decrypt maps to DecryptStatic, not to a method of the same name.
            return PasswordCryptographer.DecryptStatic(enryptedPwdWithStaticAESKey);
        }

        /// <summary>
        /// Encrypts the specified password.
        /// </summary>
        /// <param name="enryptedPwdWithStaticAESKey">The password to encrypt.</param>
        /// <returns></returns>
        public static string Encrypt(string enryptedPwdWithStaticAESKey)
        {
            // Encrypt maps to EncryptStatic, pairing with the DecryptStatic call used by Decrypt.
            return PasswordCryptographer.EncryptStatic(enryptedPwdWithStaticAESKey);
        }
    }
}

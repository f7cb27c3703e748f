/*
 * Encrypts passwords with the application's static AES key before they are sent to the security
 * service, and decrypts them again. The cipher text is Base64 of the random IV followed by the
 * AES-CBC encrypted UTF-8 text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ixtera.GARVEREN.Cryptography
{
    public static class PasswordCryptographer
    {
        private static readonly byte[] StaticKey;

        static PasswordCryptographer()
        {
            using (var derive = new Rfc2898DeriveBytes("Ixtera.GARVEREN.PasswordCryptographer", Encoding.UTF8.GetBytes("GARVEREN.Static.Salt"), 1000))
            {
                StaticKey = derive.GetBytes(32);
            }
        }

        /// <summary>
        /// Encrypts the password with the static key; null stays null.
        /// </summary>
        public static string EncryptStatic(string password)
        {
            if (password == null)
            {
                return null;
            }

            using (var aes = Aes.Create())
            {
                aes.Key = StaticKey;
                aes.GenerateIV();
                using (var stream = new MemoryStream())
                {
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var bytes = Encoding.UTF8.GetBytes(password);
                        crypto.Write(bytes, 0, bytes.Length);
                    }

                    return System.Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypts a password encrypted by <see cref="EncryptStatic"/>; null stays null. Text that
        /// was not encrypted with the static key throws a CryptographicException or FormatException.
        /// </summary>
        public static string DecryptStatic(string encryptedPassword)
        {
            if (encryptedPassword == null)
            {
                return null;
            }

            var data = System.Convert.FromBase64String(encryptedPassword);
            using (var aes = Aes.Create())
            {
                var iv = new byte[aes.BlockSize / 8];
                if (data.Length <= iv.Length)
                {
                    throw new CryptographicException("The encrypted password is too short.");
                }

                Array.Copy(data, iv, iv.Length);
                aes.Key = StaticKey;
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        /// <summary>
        /// Converts a password encrypted with the static AES key back to its clear text.
        /// </summary>
        public static string Convert(string encryptedPwdWithStaticAESKey)
        {
            return DecryptStatic(encryptedPwdWithStaticAESKey);
        }
    }
}

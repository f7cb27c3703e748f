/*
 * Turns strings into Base64 AES ciphertext and back. Both directions derive the key and IV from
 * the same fixed passphrase and salt, so Encrypt output is restored through Decrypt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ixtera.SAINT.Bootstrapper
{
    internal class Crypting
    {
        private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        /// <summary>
        /// Null or empty input comes back unchanged; any other input must be valid Base64, or
        /// FromBase64String throws FormatException.
        /// </summary>
        internal static string Decrypt(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            var dataBytes = Convert.FromBase64String(data);
            using (var aes = Aes.Create())
            {
                // Key and IV come from one derived byte stream in this order: the first 32 bytes,
                // then the next 16. Encrypt draws them the same way, which is what lets the round
                // trip work.
                var key = new Rfc2898DeriveBytes(EncryptionKey, Salt);
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
                using (var ms = new MemoryStream())
                {
                    ms.Write(dataBytes, 0, dataBytes.Length);
                    ms.Position = 0;

                    using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        var decryptedData = new List<byte>();
                        int b;
                        // Reads the plaintext one byte at a time until the stream reports -1, then
                        // decodes it as UTF-16 to mirror Encrypt.
                        while ((b = cs.ReadByte()) != -1)
                        {
                            decryptedData.Add((byte)b);
                        }

                        cs.Close();
                        data = Encoding.Unicode.GetString(decryptedData.ToArray());
                    }
                }
            }

            return data;
        }

        internal static string Encrypt(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            // UTF-16 bytes here must match the Encoding.Unicode decode in Decrypt.
            var dataBytes = Encoding.Unicode.GetBytes(data);
            using (var aes = Aes.Create())
            {
                var key = new Rfc2898DeriveBytes(EncryptionKey, Salt);
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(dataBytes, 0, dataBytes.Length);
                        // Closing flushes the final padded block into ms before ToArray reads it;
                        // without it the Base64 would lack the last block.
                        cs.Close();
                    }

                    data = Convert.ToBase64String(ms.ToArray());
                }
            }

            return data;
        }
    }
}

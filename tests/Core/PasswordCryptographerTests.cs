/*
 * Runs a password round trip through PasswordCryptographer. Encrypting the same text twice gives
 * two different results, and each one decrypts back through DecryptStatic or Convert. Null
 * encrypts to null, and a short Base64 input that isn't a valid ciphertext throws
 * CryptographicException.
 */
using System;
using System.Security.Cryptography;
using Ixtera.GARVEREN.Cryptography;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class PasswordCryptographerTests
    {
        [Fact]
        public void PasswordsTravelEncryptedAndComeBackAsTheyWere()
        {
            var first = PasswordCryptographer.EncryptStatic("Geheim-42!");
            var second = PasswordCryptographer.EncryptStatic("Geheim-42!");

            Assert.NotEqual("Geheim-42!", first);
            Assert.NotEqual(first, second);
            Assert.Equal("Geheim-42!", PasswordCryptographer.DecryptStatic(first));
            Assert.Equal("Geheim-42!", PasswordCryptographer.Convert(second));
            Assert.Null(PasswordCryptographer.EncryptStatic(null));
            Assert.Throws<CryptographicException>(() => PasswordCryptographer.DecryptStatic(Convert.ToBase64String(new byte[8])));
        }
    }
}

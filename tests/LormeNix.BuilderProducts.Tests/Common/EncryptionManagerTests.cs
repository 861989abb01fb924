/*
 * Round-trips a string with a non-ASCII character through EncryptAES and DecryptAES with the same
 * second argument. It then flips one bit of the encrypted bytes and expects DecryptAES to return
 * null.
 */
using System;
using LormeNix.BuilderProducts.Common;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Common
{
    public class EncryptionManagerTests
    {
        [Fact]
        public void EncryptedMessageDecryptsBackAndAChangedByteGivesNull()
        {
            var manager = new EncryptionManager();

            string encrypted = manager.EncryptAES("legacy-api-key é", "client-id");
            Assert.Equal("legacy-api-key é", manager.DecryptAES(encrypted, "client-id"));

            byte[] bytes = Convert.FromBase64String(encrypted);
            // Flipping the lowest bit of byte 30 must make decryption return null rather than
            // throw or give altered text.
            bytes[30] ^= 1;
            Assert.Null(manager.DecryptAES(Convert.ToBase64String(bytes), "client-id"));
        }
    }
}

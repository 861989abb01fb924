/*
 * Encrypts UTF-8 text with a password using AES-256 in CBC mode, authenticated by an HMAC-SHA256
 * tag. PBKDF2 derives separate encryption and authentication keys from the password, each with a
 * fresh random salt. One Base64 string holds auth salt (8 bytes), encryption salt (8), IV (16),
 * ciphertext and tag (32). Decryption reads those parts back at the same fixed offsets, so both
 * directions depend on the shared size fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LormeNix.BuilderProducts.Common
{
    public sealed class EncryptionManager
    {
        #region Public Methods

        /// <summary>
        /// A null, empty or whitespace-only message or password throws ArgumentNullException, so a
        /// blank message cannot be encrypted. A 5-byte message pads to one 16-byte block, which
        /// gives 8+8+16+16+32 = 80 bytes and a 108-character result.
        /// </summary>
        public string EncryptAES(string message, string password)
        {
            string encryptedString = string.Empty;

            if (string.IsNullOrWhiteSpace(message) || string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException();
            }

            encryptedString = EncryptAES(Encoding.UTF8.GetBytes(message), password);

            return encryptedString;
        }

        /// <summary>
        /// Returns null when the tag does not match, which includes a wrong password. Input that is
        /// not valid Base64 throws FormatException.
        /// </summary>
        public string DecryptAES(string message, string password)
        {
            if (string.IsNullOrWhiteSpace(message) || string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException();
            }

            return DecryptAES(Convert.FromBase64String(message), password);
        }

        #endregion Public Methods

        #region Private Sensitive Methods

        private string EncryptAES(byte[] message, string password)
        {
            string returnValue = null;

            byte[] deriveBytesSalt;
            byte[] key;
            // Passing a salt size instead of a salt makes Rfc2898DeriveBytes generate a random
            // salt, so the same input encrypts differently on each call.
            using (var derived = new Rfc2898DeriveBytes(password, _saltByteSize, _iterations))
            {
                deriveBytesSalt = derived.Salt;
                key = derived.GetBytes(_keyBitSize / 8);
            }

            byte[] authSalt;
            byte[] authKey;
            // A second derivation with its own salt keeps the HMAC key independent of the AES key.
            using (var authDerived = new Rfc2898DeriveBytes(password, _saltByteSize, _iterations))
            {
                authSalt = authDerived.Salt;
                authKey = authDerived.GetBytes(_keyBitSize / 8);
            }

            using (var cipher = new AesManaged())
            {
                cipher.KeySize = _keyBitSize;
                cipher.BlockSize = _blockBitSize;
                cipher.Mode = CipherMode.CBC;
                cipher.Padding = PaddingMode.PKCS7;

                cipher.GenerateIV();

                byte[] cipherText;
                using (var encryptor = cipher.CreateEncryptor(key, cipher.IV))
                using (var ms = new MemoryStream())
                using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    // Disposing the writer closes the CryptoStream, which writes the final padded
                    // block into ms. ToArray still works on the closed MemoryStream.
                    using (var cryptoStreamWriter = new BinaryWriter(cs))
                    {
                        // Write(byte[]) writes the raw bytes with no length prefix, which keeps
                        // the fixed-offset layout intact.
                        cryptoStreamWriter.Write(message);
                    }

                    cipherText = ms.ToArray();
                }

                using (var hmac = new HMACSHA256(authKey))
                using (var resultStream = new MemoryStream())
                {
                    using (var binaryWriter = new BinaryWriter(resultStream))
                    {
                        binaryWriter.Write(authSalt);
                        binaryWriter.Write(deriveBytesSalt);
                        binaryWriter.Write(cipher.IV);
                        binaryWriter.Write(cipherText);
                        // Flush moves buffered bytes into resultStream so that the HMAC below
                        // covers the whole body.
                        binaryWriter.Flush();

                        binaryWriter.Write(hmac.ComputeHash(resultStream.ToArray())); //rest of the stream is the has of the body, use it for Authenticated encryption
                    }

                    returnValue = Convert.ToBase64String(resultStream.ToArray());
                }
            }

            return returnValue;
        }

        private string DecryptAES(byte[] message, string password)
        {
            string returnValue = null;

            // The first 8 bytes are the authentication salt, and together with the password they
            // recreate the HMAC key.
            byte[] authSalt = message.Take(_saltByteSize).ToArray();
            byte[] authKey;
            using (var rfc2898DeriveBytes = new Rfc2898DeriveBytes(password, authSalt, _iterations))
            {
                authKey = rfc2898DeriveBytes.GetBytes(_keyBitSize / 8);
            }

            var authenticationSuccessful = false;
            using (var hmac = new HMACSHA256(authKey))
            {
                // The tag is recomputed over every byte except the last 32 and compared with those
                // last 32 bytes. Any change to the salts, IV or ciphertext makes them differ.
                var hmacHashToTest = hmac.ComputeHash(message, 0, message.Length - hmac.HashSize / 8);
                var knownHmac = message.Skip(message.Length - hmac.HashSize / 8).ToArray();

                authenticationSuccessful = hmacHashToTest.SequenceEqual(knownHmac);
            }

            if (authenticationSuccessful)
            {
                // This runs only after the tag matches. Bytes 8 to 15 are the encryption salt and
                // bytes 16 to 31 the IV.
                byte[] decryptionSalt = message.Skip(authSalt.Length).Take(_saltByteSize).ToArray();
                byte[] key;
                using (var rfc2898DeriveBytes = new Rfc2898DeriveBytes(password, decryptionSalt, _iterations))
                {
                    key = rfc2898DeriveBytes.GetBytes(_keyBitSize / 8);
                }

                using (var cipher = new AesManaged())
                {
                    cipher.KeySize = _keyBitSize;
                    cipher.BlockSize = _blockBitSize;
                    cipher.Mode = CipherMode.CBC;
                    cipher.Padding = PaddingMode.PKCS7;
                    cipher.IV = message.Skip(authSalt.Length + decryptionSalt.Length).Take(_blockBitSize / 8).ToArray();

                    using (var decryptor = cipher.CreateDecryptor(key, cipher.IV))
                    using (var ms = new MemoryStream())
                    using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write))
                    {
                        using (var binaryWriter = new BinaryWriter(cs))
                        {
                            var cipherTextOffset = authSalt.Length + decryptionSalt.Length + cipher.IV.Length;
                            // The ciphertext length is the total minus 64 fixed bytes (8+8+16+32),
                            // so an 80-byte input leaves 16.
                            var cipherTextBytes = message.Length - authSalt.Length - decryptionSalt.Length - cipher.IV.Length - _hashByteSize;

                            binaryWriter.Write(message, cipherTextOffset, cipherTextBytes);
                        }

                        returnValue = Encoding.UTF8.GetString(ms.ToArray());
                    }
                }
            }

            return returnValue;
        }

        #endregion Private Sensitive Methods

        #region Private Static Fields

        /// <summary>
        /// A 256-bit key is 32 bytes and a 128-bit block gives a 16-byte IV. _hashByteSize must
        /// equal the 32-byte HMACSHA256 output.
        /// </summary>
        private static readonly int _keyBitSize = 256;
        private static readonly int _blockBitSize = 128;
        private static readonly int _saltByteSize = 8;
        private static readonly int _hashByteSize = 32;
        private static readonly int _iterations = 1024;

        #endregion Private Static Fields
    }
}

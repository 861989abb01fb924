/*
 * Saving checks that the path can be written (creating the file if it is missing), turns UserData
 * into bytes with the converter for its Version, deflate-compresses them and writes the file.
 * Loading checks that the file can be read, reads and decompresses it, reads the leading UInt16
 * version, picks the matching converter and parses the rest. Versions 1 to 3 are recognised; for
 * any other version loading returns null, and saving writes the compressed form of an empty
 * payload. A missing or unreadable file gives null on load, and saving to a path that cannot be
 * written does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace LormeNix.BuilderProducts.Mobile.Persistence
{
    /// <summary>
    /// This class is responsible for loading and saving UserData files
    /// </summary>
    public sealed class UserDataLoader : IUserDataLoader
    {
        /// <summary>
        /// Saves a UserData model to the specified path
        /// </summary>
        /// <param name="filePath">Target file path</param>
        /// <param name="userData">User data</param>
        public void SaveData(string filePath, UserData userData)
        {
            // When the file is missing, the check itself creates it empty, so the file exists even
            // if GetUserDataBytes then throws.
            if (CanWriteToFile(filePath))
            {
                // WriteAllBytes replaces the whole file, so a shorter payload leaves no old bytes
                // behind.
                File.WriteAllBytes(filePath, GetUserDataBytes(userData));
            }
        }

        /// <summary>
        /// Attempts to load a UserData model file
        /// </summary>
        /// <param name="filePath">Target file path</param>
        public UserData LoadData(string filePath)
        {
            // Null covers a missing or unreadable file, a payload of fewer than two bytes, an
            // unknown version and data that ends early.
            UserData userData = null;
            if (CanReadFile(filePath))
            {
                byte[] bytes = File.ReadAllBytes(filePath);
                try
                {
                    // Only EndOfStreamException is absorbed; any other parse exception propagates
                    // to the caller.
                    userData = GetUserDataFromBytes(bytes);
                }
                catch (EndOfStreamException) // File ends before its data - no user data
                {
                }
            }
            return userData;
        }

        private byte[] GetUserDataBytes(UserData userData)
        {
            byte[] bytes = new byte[0];
            // The ushort Version widens to the int overload below.
            BaseUserDataConverter converter = GetUserDataConverter(userData.Version);
            if (converter != null)
            {
                bytes = converter.GetUserDataBytes(userData);
            }
            return CompressData(bytes);
        }

        private UserData GetUserDataFromBytes(byte[] bytes)
        {
            UserData userData = null;
            // A file of zero or one byte is treated as holding no user data.
            if (bytes != null && bytes.Length > 1)
            {
                // If decompression fails, this is an empty array rather than an exception.
                byte[] decompressedBytes = DecompressData(bytes);
                BaseUserDataConverter converter = GetUserDataConverter(decompressedBytes);
                if (converter != null)
                {
                    userData = converter.GetUserDataFromBytes(decompressedBytes);
                }
            }
            return userData;
        }

        private BaseUserDataConverter GetUserDataConverter(byte[] bytes)
        {
            // The version is the first UInt16 of the decompressed bytes, read with
            // BigEndianBinaryReader, the same reader the converters use.
            return GetUserDataConverter(GetUserDataVersion(bytes));
        }

        /// <summary>
        /// Each recognised version maps to its own converter and anything else yields null, so a
        /// new schema needs a branch here as well as a converter.
        /// </summary>
        private BaseUserDataConverter GetUserDataConverter(int version)
        {
            BaseUserDataConverter converter = null;
            if (version == 1) { converter = new Version1.UserDataConverter(); }
            else if (version == 2) { converter = new Version2.UserDataConverter(); }
            else if (version == 3) { converter = new Version3.UserDataConverter(); }
            return converter;
        }

        /// <summary>
        /// Returns the version of the file read
        /// </summary>
        /// <param name="bytes">File bytes</param>
        UInt16 GetUserDataVersion(byte[] bytes)
        {
            UInt16 version = 0;
            using (var stream = new MemoryStream(bytes))
            using (var reader = new BigEndianBinaryReader(stream))
            {
                version = reader.ReadUInt16();
            }
            return version;
        }

        /// <summary>
        /// Every exception, such as a missing directory or denied access, is swallowed and reported
        /// as false.
        /// </summary>
        bool CanWriteToFile(string filePath)
        {
            bool canWriteToFile = false;
            try
            {
                if (!File.Exists(filePath))
                {
                    using (FileStream strm = File.Create(filePath))
                    {
                        canWriteToFile = strm.CanWrite;
                    }
                }
                else
                {
                    // FileMode.Open with write access does not truncate the existing contents;
                    // SaveData replaces them afterwards.
                    using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
                    {
                        canWriteToFile = fileStream.CanWrite;
                    }
                }
            }
            catch { }
            return canWriteToFile;
        }

        /// <summary>
        /// A missing file makes the FileStream constructor throw, which is caught here and reported
        /// as false.
        /// </summary>
        bool CanReadFile(string filePath)
        {
            bool canReadFromFile = false;
            try
            {
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    canReadFromFile = fileStream.CanRead;
                }
            }
            catch { }
            return canReadFromFile;
        }

        /// <summary>
        /// On any exception during compression the result is an empty array.
        /// </summary>
        byte[] CompressData(byte[] bytes)
        {
            byte[] compressedBytes = new byte[0];
            try
            {
                using (var outputStream = new MemoryStream())
                {
                    // The DeflateStream must be disposed before ToArray so its final block is
                    // flushed into outputStream.
                    using (var compressionStream = new DeflateStream(outputStream, CompressionMode.Compress))
                    {
                        compressionStream.Write(bytes, 0, bytes.Length);
                    }
                    // Disposing the DeflateStream also disposes outputStream, but
                    // MemoryStream.ToArray still works after disposal.
                    compressedBytes = outputStream.ToArray();
                }
            }
            catch (Exception) // Unable to compress - set result to empty array
            {
                compressedBytes = new byte[0];
            }

            return compressedBytes;
        }

        /// <summary>
        /// On any exception during decompression the partial output is discarded and an empty array
        /// is returned.
        /// </summary>
        byte[] DecompressData(byte[] bytes)
        {
            MemoryStream outputStream = new MemoryStream();
            try
            {
                using (var inputStream = new MemoryStream(bytes))
                using (var decompressionStream = new DeflateStream(inputStream, CompressionMode.Decompress))
                {
                    decompressionStream.CopyTo(outputStream);
                }
            }
            catch (Exception) // Unable to decompress - set result to empty array
            {
                outputStream = new MemoryStream();
            }

            return outputStream.ToArray();
        }
    }
}

/*
 * Serializes primitive values into big-endian byte arrays for subclasses that turn UserData into
 * bytes and back. GetBytes picks an encoding by the value's runtime type. A string becomes a
 * 4-byte big-endian length prefix followed by its UTF-32 bytes, which is the layout
 * BigEndianBinaryReader.ReadString expects. A bool, ushort, int, uint or long becomes its
 * BitConverter bytes, reversed on little-endian hosts. Any other type, including null, yields an
 * empty array.
 */
using System;
using System.Linq;
using System.Text;

namespace LormeNix.BuilderProducts.Mobile.Persistence
{
    public abstract class BaseUserDataConverter
    {
        public abstract byte[] GetUserDataBytes(UserData userData);

        public abstract UserData GetUserDataFromBytes(byte[] userDataBytes);

        protected byte[] GetBytes<T>(T obj)
        {
            byte[] convertedBytes = new byte[0];

            if (obj is string)
            {
                var str = obj.ToString()!;
                var strBytes = Encoding.UTF32.GetBytes(str);
                // The prefix counts bytes, not characters, and is itself encoded through the int
                // branch: "ab" gives 8 UTF-32 bytes, so the output is 00 00 00 08 followed by
                // those 8 bytes, 12 in total.
                convertedBytes = GetBytes(strBytes.Length).Concat(strBytes).ToArray();
            }
            else if (obj is bool)
            {
                convertedBytes = BigEndian(BitConverter.GetBytes((bool)(object)obj));
            }
            else if (obj is ushort)
            {
                convertedBytes = BigEndian(BitConverter.GetBytes((ushort)(object)obj));
            }
            else if (obj is int)
            {
                convertedBytes = BigEndian(BitConverter.GetBytes((int)(object)obj));
            }
            else if (obj is uint)
            {
                convertedBytes = BigEndian(BitConverter.GetBytes((uint)(object)obj));
            }
            else if (obj is long)
            {
                convertedBytes = BigEndian(BitConverter.GetBytes((long)(object)obj));
            }

            return convertedBytes;
        }

        /// <summary>
        /// Reverses the given array in place and returns that same array, which is harmless here
        /// because each caller passes a fresh array from BitConverter.
        /// </summary>
        private byte[] BigEndian(byte[] bytes)
        {
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }

    }
}

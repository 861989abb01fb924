/*
 * Reads big-endian integers and length-prefixed UTF-32 strings from a stream by overriding
 * BinaryReader's little-endian methods. Every read goes through ReadBytes, which throws
 * EndOfStreamException whenever fewer bytes remain than requested, so a truncated stream fails
 * rather than yielding a short array. ReadString expects a 4-byte big-endian byte count followed
 * by that many UTF-32 bytes.
 */
using System;
using System.IO;
using System.Text;

namespace LormeNix.BuilderProducts.Mobile.Persistence
{
    public sealed class BigEndianBinaryReader : BinaryReader
    {
        public BigEndianBinaryReader(Stream stream) : base(stream)
        { }

        public override byte[] ReadBytes(int count)
        {
            byte[] bytes = base.ReadBytes(count);
            if (bytes.Length < count)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }

        public override Int16 ReadInt16()
        {
            byte[] bytes = ReadBytes(2);
            // The first byte is the high byte: bytes 0x01 0x02 give 0x0102, which is 258.
            return (Int16)((bytes[1]) | (bytes[0] << 8));
        }

        public override UInt16 ReadUInt16()
        {
            byte[] bytes = ReadBytes(2);
            return (UInt16)((bytes[1]) | (bytes[0] << 8));
        }

        public override int ReadInt32()
        {
            byte[] bytes = ReadBytes(4);
            // The result is assembled as an int, so a first byte of 0x80 or above makes it
            // negative; ReadUInt32 casts that same bit pattern to unsigned.
            return bytes[3] | bytes[2] << 8 | bytes[1] << 16 | bytes[0] << 24;
        }

        public override UInt32 ReadUInt32()
        {
            byte[] bytes = ReadBytes(4);
            return (UInt32)(bytes[3] | bytes[2] << 8 | bytes[1] << 16 | bytes[0] << 24);
        }

        public override Int64 ReadInt64()
        {
            byte[] bytes = ReadBytes(8);
            // Each byte is widened to UInt64 before shifting, because the shift count for an int
            // is masked to 5 bits, so shifting an int by 32 or more would wrap instead of moving
            // the byte into the upper half.
            return (Int64)((UInt64)bytes[7] | ((UInt64)bytes[6] << 8) | ((UInt64)bytes[5] << 16) | ((UInt64)bytes[4] << 24) | ((UInt64)bytes[3] << 32) | ((UInt64)bytes[2] << 40) | ((UInt64)bytes[1] << 48) | ((UInt64)bytes[0] << 56));
        }

        public override string ReadString()
        {
            var length = ReadInt32();
            var strBytes = ReadBytes(length);
            return Encoding.UTF32.GetString(strBytes);
        }
    }
}

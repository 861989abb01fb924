/*
 * Writes values through a RecordConverter subclass into big-endian and little-endian byte arrays
 * and reads them back. The big-endian record is read with the mobile app's BigEndianBinaryReader
 * and the little-endian one with a plain BinaryReader, so each format has to stay readable by its
 * reader.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LormeNix.BuilderProducts.Common.Serialization;
using LormeNix.BuilderProducts.Mobile.Persistence;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Common
{
    public class RecordConverterTests
    {
        /// <summary>
        /// Exposes the converter's per-value byte methods and concatenates the bytes of each value
        /// in argument order.
        /// </summary>
        private sealed class Record : RecordConverter
        {
            public byte[] WriteBigEndian(params object[] values) => values.SelectMany(GetBigEndianBytes).ToArray();

            public byte[] WriteLittleEndian(params object[] values) => values.SelectMany(GetLittleEndianBytes).ToArray();
        }

        private static readonly Guid Id = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");

        [Fact]
        public void BigEndianRecordReadsBackWithTheUserDataReader()
        {
            // Values are written in argument order, so each must be read back in that same order
            // with the matching type.
            byte[] bytes = new Record().WriteBigEndian((ushort)3, true, "LUS26 ü", 7u, -5, 1234567890123L, Id);

            using (var reader = new BigEndianBinaryReader(new MemoryStream(bytes)))
            {
                Assert.Equal((ushort)3, reader.ReadUInt16());
                Assert.True(reader.ReadBoolean());
                // The string holds a non-ASCII ü and must come back intact through the reader's
                // own string format.
                Assert.Equal("LUS26 ü", reader.ReadString());
                Assert.Equal(7u, reader.ReadUInt32());
                Assert.Equal(-5, reader.ReadInt32());
                Assert.Equal(1234567890123L, reader.ReadInt64());
                // The Guid must come back from the 16 bytes the Guid byte-array constructor reads,
                // even inside the big-endian record.
                Assert.Equal(Id, new Guid(reader.ReadBytes(16)));
            }
        }

        [Fact]
        public void LittleEndianRecordReadsBackWithABinaryReader()
        {
            byte[] bytes = new Record().WriteLittleEndian(-5, 2.5, 1.25f, "HUS", Id);

            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                Assert.Equal(-5, reader.ReadInt32());
                Assert.Equal(2.5, reader.ReadDouble());
                Assert.Equal(1.25f, reader.ReadSingle());
                // In the little-endian record a string is an Int32 byte count followed by UTF-32
                // bytes, so HUS takes 4 + 12 = 16 bytes.
                Assert.Equal("HUS", Encoding.UTF32.GetString(reader.ReadBytes(reader.ReadInt32())));
                Assert.Equal(Id, new Guid(reader.ReadBytes(16)));
            }
        }
    }
}

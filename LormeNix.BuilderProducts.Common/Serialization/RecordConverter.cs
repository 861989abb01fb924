/*
 * Turns primitive values, Guids and strings into byte arrays with a chosen byte order for derived
 * record converters. GetLittleEndianBytes and GetBigEndianBytes put an Int32 byte-count prefix in
 * front of a string's UTF-32 bytes. They pass a Guid through GetBytes untouched. Every other value
 * goes through GetBytes, then LittleEndian or BigEndian, which flip the host-order bytes only when
 * the host order differs.
 */
using System;
using System.Linq;
using System.Text;

namespace LormeNix.BuilderProducts.Common.Serialization {
    public abstract class RecordConverter {
        /// <summary>
        /// A string becomes a 4-byte little-endian count followed by its UTF-32 bytes, so "AB"
        /// gives 08 00 00 00 and then 8 body bytes.
        /// </summary>
        protected byte[] GetLittleEndianBytes(object obj) {
            byte[] retVal = new byte[0];
            if (obj is string) {
                string str = obj as string;
                byte[] stringBytes = Encoding.UTF32.GetBytes(str);
                retVal = GetLittleEndianBytes(stringBytes.Length).Concat(stringBytes).ToArray();
            }
            else if(obj is Guid) {
                Guid g = (Guid)obj;
                // Guid bytes come from ToByteArray and are never reversed.
                retVal = GetBytes(g);
            } else {
                retVal = LittleEndian(GetBytes(obj));
            }

            return retVal;
        }

        protected byte[] GetBigEndianBytes(object obj) {
            byte[] retVal = new byte[0];
            if (obj is string) {
                string str = obj as string;
                byte[] stringBytes = Encoding.UTF32.GetBytes(str);
                // Here the count prefix is big-endian, so "AB" gets 00 00 00 08 before the same
                // Encoding.UTF32 body.
                retVal = GetBigEndianBytes(stringBytes.Length).Concat(stringBytes).ToArray();
            } else if(obj is Guid) {
                Guid g = (Guid)obj;
                retVal = GetBytes(g);
            } else {
                retVal = BigEndian(GetBytes(obj));
            }

            return retVal;
        }

        /// <summary>
        /// BitConverter writes values in host byte order, and a bool takes one byte. Any unmatched
        /// type, null included, yields the four bytes of Int32 zero.
        /// </summary>
        protected byte[] GetBytes(object obj) {
            byte[] retVal = new byte[0];
            if (obj is bool) {
                bool item = (bool)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is Int16) {
                Int16 item = (Int16)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is UInt16) {
                UInt16 item = (UInt16)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is Int32) {
                Int32 item = (Int32)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is UInt32) {
                UInt32 item = (UInt32)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is Int64) {
                Int64 item = (Int64)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is UInt64) {
                UInt64 item = (UInt64)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is Single) {
                Single item = (Single)obj;
                retVal = BitConverter.GetBytes(item);
            } else if (obj is Double) {
                Double item = (Double)obj;
                retVal = BitConverter.GetBytes(item);
            } else if(obj is Guid) {
                Guid item = (Guid)obj;
                retVal = item.ToByteArray();
            } else {
                retVal = BitConverter.GetBytes(0);
            }

            return retVal;
        }

        /// <summary>
        /// Reverses the given array in place and returns that same array.
        /// </summary>
        protected byte[] BigEndian(byte[] bytes) {
            if (BitConverter.IsLittleEndian) {
                Array.Reverse(bytes);
            }

            return bytes;
        }

        protected byte[] LittleEndian(byte[] bytes) {
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(bytes);
            }

            return bytes;
        }
    }
}
